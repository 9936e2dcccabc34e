using System;
using System.Data;
using System.Data.Objects;
using System.Xml.Serialization;
using ORM.Engine;
using ORM.Engine.Exceptions;
using log4net;
using log4net.Core;
using Order.Common;
using BaseTrade.Public.CommonServices.Clients;
using Order.Common.Documents;
using ZENTANO.Common.Documents;
using ORM.Engine.Attributes;

namespace Order.Common
{
    /// <summary>
    /// Действие по запросу информации о завершении действии договора.
    /// </summary>
    [ObjectXmlSerializer, Serializable]
    public class RequestForContractTerminationAction : BaseObject
    {
        #region Properties

        /// <summary>
        /// Attribute paths are looked up in the FromObjectXml.AllAttributes table by this type. The
        /// lookup runs on every read and nothing is cached here. The indexer decides what happens
        /// when the type has no entry, so this type must be registered there. A renamed or moved
        /// class keeps working only if its registration is updated to match.
        /// </summary>
        public static PathsCollection AllBaseAttributes { get { return FromObjectXml.AllAttributes[typeof(RequestForContractTerminationAction)]; } }
        /// <summary>
		/// Номер действия по запросу информации о завершении действии договора.
        /// </summary>
        [Key, IdDB(SequenceName = "ACTION_BID_SEQ")]
        public int ID { get; set; }

        /// <summary>
        /// Ссылка на запрос информации о завершении действии договора.
        /// </summary>
        [ReferenceInObject2(SourceObject.TableName)]
        public RequestForContractTermination RequestForContractTermination { get; set; }

        /// <summary>
        /// Действие по запросу информации о завершении действии договора.
        /// </summary>
        [Size(255), Required]
        public string ActionType { get; set; }

        /// <summary>
        /// Дата действия по запросу информации о завершении действии договора.
        /// </summary>
        [DataType(DbType.DateTime), Required]
        public DateTime ActionDate { get; set; }

        /// <summary>
        /// Статус запроса информации о завершении действии договора.
        /// </summary>
        [ReferenceInObject2(SourceObject.TableName)]
        public RequestForContractTerminationState RequestForContractTerminationState { get; set; }

        /// <summary>
        /// Комментарий к действию по запросу информации о завершении действии договора.
        /// </summary>
        [Size(255)]
        public string Comment { get; set; }
        /// <summary>
        /// Пользователь.
        /// </summary>
        [ReferenceInObject2(SourceObject.TableName), Required]
        public User User { get; set; }

        /// <summary>
        /// Заказчик.
        /// </summary>
        [ReferenceInObject2(SourceObject.TableName), Required]
        public Customer Customer { get; set; }

        /// <summary>
        /// Подпись контрагента.
        /// </summary>
        [SignatureInObject]
        public byte[] Signature { get; set; }

        #endregion

        /// <summary>
        /// The action carries the signature of the side that acts: the request's sender signs as the user,
        /// a party of the contract as the customer.
        /// </summary>
        public void Sign(RequestForContractTermination requset)
        {
            Signature = Order.Common.Helpers.UsersHelper.IsCurrentUserParticipant(requset.User == null ? null : requset.User.Participant)
                ? requset.UserSignature
                : requset.CustomerSignature;
        }
    }
}
