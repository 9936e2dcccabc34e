/*
 * Maps one stored link from two customer digital certificates (query-protocol and result-protocol)
 * to a document template, with two optional sign-and-count conditions on participant numbers.
 * DocumentTemplate.GetMostSatisfiedDocumentTemplate walks a list of these links and takes the
 * first whose conditions both hold for a protocol's counts, returning its DocumentTemplate.
 * AllBaseAttributes gathers the static path fields, and the object-typed ones embed the referenced
 * type's own AllBaseAttributes, so the collection reaches into nested objects.
 */
using System;
using ORM.Engine;
using Rts.Extensions;

namespace Order.Common
{
    /// <summary>
    /// Протокол сертификата ЭЦП заказчика и шаблона документа
    /// </summary>
    [Serializable]
    public partial class CustomerDigitCertificateDocumentTemplate : BaseObject
    {
        /// <summary>
        /// Получить все атрибуты со всеми вложенными атрибутами
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            // Gathers the eight path fields on each read, in the same order as AttributeIndex 0 to
            // 7.
            get { return PathsCollection.GetBaseAttribute(_fId, _fQueryProtocolCustomerDigitCertificate, _fResultProtocolCustomerDigitCertificate, _fLotParticipantSign, 
                _fLotParticipantCount, _fAcceptedLotParticipantSign, _fAcceptedLotParticipantCount, _fDocumentTemplate); }
        }

        [ORMClassMember(FieldName = "ID", AttributeIndex = 0, SimpleType = ORMSimpleType.Int, PrimaryKey = ORMBool.Yes)]
        public int ID { get; set; }

        [ORMClassMember(FieldName = "QueryProtocolCustomerDigitCertificate", AttributeIndex = 1, ObjectType = typeof(CustomerDigitCertificate))]
        public CustomerDigitCertificate QueryProtocolCustomerDigitCertificate { get; set; }

        [ORMClassMember(FieldName = "ResultProtocolCustomerDigitCertificate", AttributeIndex = 2, ObjectType = typeof(CustomerDigitCertificate))]
        public CustomerDigitCertificate ResultProtocolCustomerDigitCertificate { get; set; }

        /// <summary>
        /// When null, the lot participant count sets no limit on template choice; otherwise
        /// Sign.IsSatisfied compares the protocol's count with LotParticipantCount.
        /// </summary>
        [ORMClassMember(FieldName = "LotParticipantSign", AttributeIndex = 3, ObjectType = typeof(Sign))]
        public Sign LotParticipantSign { get; set; }
        /// <summary>
        /// TinyInt maps to byte, so the stored threshold ranges 0 to 255, while the protocol count
        /// it is compared with is an int.
        /// </summary>
        [ORMClassMember(FieldName = "LotParticipantCount", AttributeIndex = 4, SimpleType = ORMSimpleType.TinyInt)]
        public byte LotParticipantCount { get; set; }
        /// <summary>
        /// Same rule applied to the accepted participant count: null means no limit.
        /// </summary>
        [ORMClassMember(FieldName = "AcceptedLotParticipantSign", AttributeIndex = 5, ObjectType = typeof(Sign))]
        public Sign AcceptedLotParticipantSign { get; set; }
        [ORMClassMember(FieldName = "AcceptedLotParticipantCount", AttributeIndex = 6, SimpleType = ORMSimpleType.TinyInt)]
        public byte AcceptedLotParticipantCount { get; set; }
        [ORMClassMember(FieldName = "DocumentTemplate", AttributeIndex = 7, ObjectType = typeof(DocumentTemplate))]
        public DocumentTemplate DocumentTemplate { get; set; }


        #region BasePathsName
        /// <summary>
        /// Static fields start in textual order, and each object-typed path reads the referenced
        /// type's AllBaseAttributes at that point, which runs that type's static initialization
        /// first.
        /// </summary>
        private static PathAttribute _fId = new PathAttribute(DataType.Int);
        private static PathAttribute _fQueryProtocolCustomerDigitCertificate = new PathAttribute(DataType.Object, CustomerDigitCertificate.AllBaseAttributes);
        private static PathAttribute _fResultProtocolCustomerDigitCertificate = new PathAttribute(DataType.Object, CustomerDigitCertificate.AllBaseAttributes);
        private static PathAttribute _fLotParticipantSign = new PathAttribute(DataType.Object, Sign.AllBaseAttributes);
            private static PathAttribute _fLotParticipantCount = new PathAttribute(DataType.TinyInt);
        private static PathAttribute _fAcceptedLotParticipantSign = new PathAttribute(DataType.Object, Sign.AllBaseAttributes);
            private static PathAttribute _fAcceptedLotParticipantCount = new PathAttribute(DataType.TinyInt);
        private static PathAttribute _fDocumentTemplate = new PathAttribute(DataType.Object, DocumentTemplate.AllBaseAttributes);
        #endregion
    }
}
