using System;
using System.Data;
using System.Data.Objects;
using System.Xml.Serialization;
using ORM.Engine;
using ORM.Engine.Attributes;
using ORM.Engine.Exceptions;
using log4net;
using log4net.Core;
using Order.Common;
using BaseTrade.Public.CommonServices.Clients;

namespace Order.Common
{
    /// <summary>
    /// Кредит.
    /// </summary>
    [ObjectXmlSerializer, Serializable]
    public class Credit : BaseObject
    {
        #region Properties

        /// <summary>
        /// Attribute paths are looked up by this type in FromObjectXml.AllAttributes. The Actions
        /// list has no stored column and is listed through its ListValues attribute.
        /// </summary>
        public static PathsCollection AllBaseAttributes { get { return FromObjectXml.AllAttributes[typeof(Credit)]; } }
		#region Свойства для работы

        /// <summary>
        /// Действия по кредиту.
        /// </summary>
        [ListValues(Type = typeof(CreditAction.ХранилищеДействийПоДирективе))]
        public ChildList Actions
        {
            // A new ChildList is built on every read. Changes made to one instance are not seen
            // through a later read, so a caller should keep the instance it works with.
            get
            {
                // The "is" check picks the storage constructor overload that takes
                // BuyCreditRequest. Without the cast, the argument would bind to the base
                // CreditRequest overload. A null CreditRequest fails this check and falls through
                // to the general overload below.
                if (CreditRequest is BuyCreditRequest)
                    return new ChildList(this, new CreditAction.ХранилищеДействийПоДирективе(CreditRequest as BuyCreditRequest));
                // This branch covers every other request type and also a null CreditRequest, even
                // though the property is marked Required.
                return new ChildList(this, new CreditAction.ХранилищеДействийПоДирективе(CreditRequest));
            }
        }

        /// <summary>
        /// Статус кредита.
        /// </summary>
        [ReferenceInObject2(SourceObject.TableName)]
        public CreditStatus CreditStatus { get; set; }

        #endregion
		/// <summary>
        /// Номер кредита.
        /// </summary>
        [Key, IdDB(SequenceName = "CREDIT_BID_SEQ")]
        public int ID { get; set; }

        /// <summary>
        /// Заявка на кредит.
        /// </summary>
        [ReferenceInObject2(SourceObject.TableName), Required]
        public CreditRequest CreditRequest { get; set; }

        /// <summary>
        /// Предложение банка на выдачу кредита.
        /// </summary>
        [ReferenceInObject2(SourceObject.TableName)]
        public CreditOffer CreditOffer { get; set; }

        /// <summary>
        /// Дата создания кредита.
        /// </summary>
        [DataType(DbType.DateTime), Required]
        public DateTime DateCreated { get; set; }

		/// <summary>
		/// Транзакция по акцепту оферты.
		/// </summary>
        [ReferenceInObject2(SourceObject.TableName)]
        public AccountTransaction TransactionAcceptOffer { get; set; }

        /// <summary>
        /// Транзакция по получению кредита.
        /// </summary>
        [ReferenceInObject2(SourceObject.TableName)]
        public AccountTransaction TransactionGetCredit { get; set; }

        /// <summary>
        /// Транзакция по аквизиции кредита.
        /// </summary>
        [ReferenceInObject2(SourceObject.TableName)]
        public AccountTransaction TransactionAcquireCredit { get; set; }

        /// <summary>
        /// Транзакция по разблокированию средств.
        /// </summary>
        [ReferenceInObject2(SourceObject.TableName)]
        public AccountTransaction TransactionUnblockOwn { get; set; }

        /// <summary>
        /// Транзакция по возврату кредита.
        /// </summary>
        [ReferenceInObject2(SourceObject.TableName)]
        public AccountTransaction TransactionReturnCredit { get; set; }

        /// <summary>
        /// Транзакция по снятию кредита.
        /// </summary>
        [ReferenceInObject2(SourceObject.TableName)]
        public AccountTransaction TransactionWithdrawCredit { get; set; }

        /// <summary>
        /// Транзакция по оплате комиссии.
        /// </summary>
        [ReferenceInObject2(SourceObject.TableName)]
        public AccountTransaction TransactionPayFee { get; set; }

        /// <summary>
        /// Транзакция по снятию комиссии.
        /// </summary>
        [ReferenceInObject2(SourceObject.TableName)]
        public AccountTransaction TransactionWithdrawFee { get; set; }

        /// <summary>
        /// Транзакция по оплате комиссионных.
        /// </summary>
        [ReferenceInObject2(SourceObject.TableName)]
        public AccountTransaction TransactionPayComission { get; set; }

        /// <summary>
        /// Транзакция по снятию комиссионных.
        /// </summary>
        [ReferenceInObject2(SourceObject.TableName)]
        public AccountTransaction TransactionWithdrawComission { get; set; }

        /// <summary>
        /// Транзакция по разблокированию остатков.
        /// </summary>
        [ReferenceInObject2(SourceObject.TableName)]
        public AccountTransaction TransactionUnblockLeftovers { get; set; }

        /// <summary>
        /// Транзакция по дополнительной блокировке средств.
        /// </summary>
        [ReferenceInObject2(SourceObject.TableName)]
        public AccountTransaction TransactionAdditionalBlockOwn { get; set; }

        /// <summary>
        /// Транзакция по дополнительному разблокированию средств.
        /// </summary>
        [ReferenceInObject2(SourceObject.TableName)]
        public AccountTransaction TransactionAdditionalUnblockOwn { get; set; }

        #endregion

        /// <summary>
        /// Смена статуса кредита.
        /// </summary>
        public Credit Сменить_статус(CreditStatus status, string actionType, string comment)
        {
            CreditStatus = status;
            Save();
            new CreditAction
            {
                Credit = this,
                ActionType = actionType,
                ActionDate = DateTime.Now,
                User = GlobalProcessor.CurrentUser,
                CreditStatus = status,
                Comment = comment
            }.Save();
            return this;
        }
    }
}
