using System.Data.Objects;
using System.Xml.Serialization;
using ORM.Engine;
using ORM.Engine.Attributes;
using ORM.Engine.Exceptions;
using log4net;
using log4net.Core;
using System;
using Order.Common;
using Telsavel.Tender.Common.ServiceClients;
using BaseTrade.Public.CommonServices.Clients;
using ZENTANO.Common.Documents;

namespace Order.Common
{
    /// <summary>
    /// Файл запроса информации о завершении действии договора.
    /// </summary>
    [ObjectXmlSerializer, Serializable]
    public class RequestForContractTerminationFile : DocumentFile
    {
        #region Properties

        /// <summary>
        /// Attribute paths are read from the FromObjectXml.AllAttributes table, keyed by this type
        /// rather than by the DocumentFile base type. This keeps the two required references below
        /// in the set, so they are not lost when the type is handled as its base.
        /// </summary>
        public static PathsCollection AllBaseAttributes { get { return FromObjectXml.AllAttributes[typeof(RequestForContractTerminationFile)]; } }
		/// <summary>
        /// Ссылка на запрос информации о завершении действии договора.
        /// </summary>
        [ReferenceInObject2(SourceObject.TableName), Required]
        public RequestForContractTermination RequestForContractTerminationCustomer { get; set; }

        /// <summary>
        /// Ссылка на запрос информации о завершении действии договора.
        /// </summary>
        [ReferenceInObject2(SourceObject.TableName), Required]
        public RequestForContractTermination RequestForContractTerminationUser { get; set; }

        #endregion
    }
}
