/*
 * Describes a rejection-reason record tied to a ReductionCancelContract and a ReductionProtocol,
 * holding the certificate, comment, creation time and signature bytes; AllBaseAttributes lists the
 * attribute paths that make up its base column set.
 */
using System;
using ORM.Engine;
using RTS.Web.Utils;

namespace Order.Common
{
    [Serializable]
    public partial class CustomerRejectionReason : BaseObject
    {
        /// <summary>
        ///     Метод для сравнения атрибутов сущьности
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                // A new collection is built on each read, so changes a caller makes do not carry
                // over to the next read.
                return new PathsCollection(new PathCharacteristic[]
                {
                    Attributes.ID, Attributes.ReductionCancelContract, Attributes.ReductionProtocol,
                    Attributes.CreateDate, Attributes.DigitCertificate, Attributes.Comment, Attributes.OperationID,
                    Attributes.Signature
                });
            }
        }

        public int ID { get; set; }

        public ReductionCancelContract ReductionCancelContract { get; set; }

        public ReductionProtocol ReductionProtocol { get; set; }

        public DateTime CreateDate { get; set; }

        public DigitCertificate DigitCertificate { get; set; }

        public string Comment { get; set; }

        public byte[] Signature { get; set; }
    }
}
