using System;
using System.Collections.Generic;
using System.Security;
using ORM.Engine;
namespace Order.Common{
    /// <summary>
    /// Транзакция биллинга
    /// </summary>
    [Serializable]
    public partial class AccountTransactionInfo : BaseObject
    {
        /// <summary>
        /// Ties a new transaction to one procedure, lot and bid (request), a funds purpose and a
        /// trade module. The ids are plain ints here, though the stored properties are nullable.
        /// </summary>
        public static AccountTransactionInfo Create(int procedureId, int lotId, int requestId, AccountTransactionFundsPurpose purpose, TradeModule tradeModule)
        {
            return null;
        }
        public void SetBusinessOperationSum(decimal value)
        {
        }
        public void SetBusinessOperationRequest(string value)
        {
        }
        /// <summary>
        /// Optional value arguments follow the typed columns of
        /// AccountTransactionBusinessOperationAttribute; pass the one matching the attribute's
        /// type.
        /// </summary>
        public AccountTransactionInfo AddBusinessOperationAttribute(BusinessOperationAttribute attribute, DateTime? dateValue = null, decimal? decimalValue = null, int? intValue = null, string stringValue = null)
        {
            return null;
        }
        public static AccountTransactionBusinessOperationAttribute CreateBusinessOperationAttribute(BusinessOperationAttribute attribute, DateTime? dateValue = null, decimal? decimalValue = null, int? intValue = null, string stringValue = null)
        {
            return null;
        }
        /// <summary>
        /// Looks a transaction up by the external service together with the ID that service
        /// assigned to it.
        /// </summary>
        public static AccountTransactionInfo GetByExternalID(int externalServiceID, string externalID, PathsCollection returnAttributes = null)
        {
            return null;
        }
        /// <summary>
        /// Check CanConfirm before Confirm and CanRollback before Rollback.
        /// </summary>
        public bool CanConfirm()
        {
	        return true;
        }
        public bool CanRollback()
        {
	        return true;
        }
        public void Confirm()
        {
        }
        public void Rollback()
        {
        }
        public static List<AccountTransactionInfo> GetUnconfirmedTransactionInfos(IEnumerable<int> transactionInfoIds)
        {
            return null;
        }
        /// <summary>
        /// The id is where the previous auto-rollback pass stopped, so a new pass can continue
        /// after it rather than start over.
        /// </summary>
        public static List<AccountTransactionInfo> GetUnconfirmedTransactionInfosForAutoRollback(int lastProcessedAccountTransactionInfoId)
        {
            return null;
        }
        /// <summary>
        /// Flags a transaction whose rollback failed and keeps the error message with it.
        /// </summary>
        public void SetRollbackFailed(string errorMessage)
        {
        }

        /// <summary>
        /// Hides the BaseObject member through new.
        /// </summary>
        public static new PathsCollection AllBaseAttributes { get { return null; } }

        #region ID
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        #endregion
        #region Procedure
        public int? Procedure { get { return Get<int?>("Procedure"); } set { Set("Procedure", value); } }
        #endregion
        #region Lot
        public int? Lot { get { return Get<int?>("Lot"); } set { Set("Lot", value); } }
        #endregion
        #region Request
        public int? Request { get { return Get<int?>("Request"); } set { Set("Request", value); } }
        #endregion
        #region Purpose
        public AccountTransactionFundsPurpose Purpose { get { return Get<AccountTransactionFundsPurpose>("Purpose"); } set { Set("Purpose", value); } }
        #endregion
        #region TradeModule
        public TradeModule TradeModule { get { return Get<TradeModule>("TradeModule"); } set { Set("TradeModule", value); } }
        #endregion
        #region LastBlockingTransaction
        public AccountTransaction LastBlockingTransaction { get { return Get<AccountTransaction>("LastBlockingTransaction"); } set { Set("LastBlockingTransaction", value); } }
        #endregion
        #region CreationDate
        public DateTime CreationDate { get { return Get<DateTime>("CreationDate"); } set { Set("CreationDate", value); } }
        #endregion
        #region LastActionDate
        public DateTime LastActionDate { get { return Get<DateTime>("LastActionDate"); } set { Set("LastActionDate", value); } }
        #endregion
        #region AccountTransactions
        public ChildList AccountTransactions { get { return GetChildList("AccountTransactions"); } }
        #endregion
        #region AccountTransactionInfoDescription
        public ChildList AccountTransactionInfoDescription { get { return GetChildList("AccountTransactionInfoDescription"); } }
        #endregion
        #region AccountTransactionBusinessOperationAttribute
        public ChildList AccountTransactionBusinessOperationAttribute { get { return GetChildList("AccountTransactionBusinessOperationAttribute"); } }
        #endregion
        #region ExternalID
        public string ExternalID { get { return Get<string>("ExternalID"); } set { Set("ExternalID", value); } }
        #endregion
        #region ExternalService
        public ExternalService ExternalService { get { return Get<ExternalService>("ExternalService"); } set { Set("ExternalService", value); } }
        #endregion
        #region IsConfirmed
        /// <summary>
        /// IsConfirmed and IsRollbacked record the two outcomes. An unconfirmed transaction is one
        /// still waiting for confirmation or rollback.
        /// </summary>
        public bool IsConfirmed { get { return Get<bool>("IsConfirmed"); } set { Set("IsConfirmed", value); } }
        #endregion
        #region IsRollbacked
        public bool IsRollbacked { get { return Get<bool>("IsRollbacked"); } set { Set("IsRollbacked", value); } }
        #endregion
        #region BusinessOperation
        public BusinessOperation BusinessOperation { get { return Get<BusinessOperation>("BusinessOperation"); } set { Set("BusinessOperation", value); } }
        #endregion
        #region Account
        public Account Account { get { return Get<Account>("Account"); } set { Set("Account", value); } }
        #endregion
        #region AggregationID
        public string AggregationID { get { return Get<string>("AggregationID"); } set { Set("AggregationID", value); } }
        #endregion
        #region Sum
        public decimal? Sum { get { return Get<decimal?>("Sum"); } set { Set("Sum", value); } }
        #endregion
    }
}
