/*
 * Models a billing operation that groups account transactions and tracks whether it was confirmed
 * or rolled back. Create builds and saves a new operation. Attribute helpers attach typed values
 * to it through child AccountTransactionBusinessOperationAttribute entries, found by the
 * attribute's ObjectID. Confirm executes transactions still awaiting execution, and Rollback
 * cancels every transaction. Both set a final flag that the CanConfirm and CanRollback checks and
 * the unconfirmed queries filter on. An auto-rollback pass pages through due operations by ID and
 * marks a failed one with an attribute, which keeps it out of later passes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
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
        /// Saves before returning, so the caller gets a stored object. LastActionDate starts equal
        /// to CreationDate. BusinessOperation, Account and Sum are not set here.
        /// </summary>
        public static AccountTransactionInfo Create(int procedureId, int lotId, int requestId, AccountTransactionFundsPurpose purpose, TradeModule tradeModule)
        {
            var info = new AccountTransactionInfo();
            info.Procedure = procedureId;
            info.Lot = lotId;
            info.Request = requestId;
            info.Purpose = purpose;
            info.TradeModule = tradeModule;
            info.CreationDate = DateTime.Now;
            info.LastActionDate = info.CreationDate;
            info.Save();
            return info;
        }
        /// <summary>
        /// The sum of the operation, kept as the info's Sum and as its attribute Сумма (set again, the attribute takes
        /// the new value).
        /// </summary>
        public void SetBusinessOperationSum(decimal value)
        {
            // Neither this method nor SetBusinessOperationRequest calls Save. The caller saves the
            // operation afterwards.
            this.Sum = value;
            var attribute = FindBusinessOperationAttribute(BusinessOperationAttribute.Сумма);
            if (attribute == null)
                AddBusinessOperationAttribute(BusinessOperationAttribute.Сумма, decimalValue: value);
            else
                attribute.DecimalValue = value;
        }
        /// <summary>The order the operation is made for, kept as its attribute Идентификатор заказа.</summary>
        public void SetBusinessOperationRequest(string value)
        {
            // At most one entry is kept per attribute here: a new entry is added only when Find
            // returns null, and otherwise the existing entry's VarcharValue is overwritten.
            var attribute = FindBusinessOperationAttribute(BusinessOperationAttribute.Идентификатор_заказа);
            if (attribute == null)
                AddBusinessOperationAttribute(BusinessOperationAttribute.Идентификатор_заказа, stringValue: value);
            else
                attribute.VarcharValue = value;
        }
        /// <summary>
        /// Matches by ObjectID, not by reference, and skips entries whose
        /// BusinessOperationAttribute is null. With duplicates, the first one in the child list
        /// wins, and with no match the result is null.
        /// </summary>
        private AccountTransactionBusinessOperationAttribute FindBusinessOperationAttribute(BusinessOperationAttribute attribute)
        {
            return this.AccountTransactionBusinessOperationAttribute.Cast<AccountTransactionBusinessOperationAttribute>()
                .FirstOrDefault(a => a.BusinessOperationAttribute != null && a.BusinessOperationAttribute.ObjectID == attribute.ObjectID);
        }
        /// <summary>
        /// Always appends a new entry, even if one for the same attribute already exists. Returns
        /// this so calls can be chained.
        /// </summary>
        public AccountTransactionInfo AddBusinessOperationAttribute(BusinessOperationAttribute attribute, DateTime? dateValue = null, decimal? decimalValue = null, int? intValue = null, string stringValue = null)
        {
            this.AccountTransactionBusinessOperationAttribute.Add(CreateBusinessOperationAttribute(attribute, dateValue, decimalValue, intValue, stringValue));
            return this;
        }
        /// <summary>
        /// Builds an entry that is not attached to any operation. AddBusinessOperationAttribute
        /// adds it to the child list.
        /// </summary>
        public static AccountTransactionBusinessOperationAttribute CreateBusinessOperationAttribute(BusinessOperationAttribute attribute, DateTime? dateValue = null, decimal? decimalValue = null, int? intValue = null, string stringValue = null)
        {
            var value = new AccountTransactionBusinessOperationAttribute();
            value.BusinessOperationAttribute = attribute;
            value.DateValue = dateValue;
            value.DecimalValue = decimalValue;
            value.IntValue = intValue;
            value.VarcharValue = stringValue;
            return value;
        }
        public static AccountTransactionInfo GetByExternalID(int externalServiceID, string externalID, PathsCollection returnAttributes = null)
        {
            // Matches on both ExternalService.ID and ExternalID. Returns the first match, or null
            // when none exists.
            return SearchByAttributes<AccountTransactionInfo>(new Hashtable { { "ExternalService.ID", externalServiceID }, { "ExternalID", externalID } }).FirstOrDefault();
        }
        public bool CanConfirm()
        {
	        // Both checks use the same condition. Once either IsConfirmed or IsRollbacked is set,
	        // neither action is offered.
	        return !this.IsConfirmed && !this.IsRollbacked;
        }
        public bool CanRollback()
        {
	        return !this.IsConfirmed && !this.IsRollbacked;
        }
        /// <summary>
        /// Confirms the operation: its transactions awaiting execution are executed (moving the sums of their accounts).
        /// </summary>
        public void Confirm()
        {
            // States are looked up by key on each call. Only transactions in the state keyed
            // "Создан" are moved to "Исполнен". Transactions in any other state, or with a null
            // state, stay as they are. Confirm does not test CanConfirm itself.
            var awaiting = TradeContext.AccountTransactionStates.GetObjectByKey("Создан").ObjectID;
            var executed = (AccountTransactionState)TradeContext.AccountTransactionStates.GetObjectByKey("Исполнен");
            foreach (AccountTransaction transaction in this.AccountTransactions.List)
                if (transaction.State != null && transaction.State.ObjectID == awaiting)
                    TradeContext.SetState(transaction, executed);
            // The flag is set after the loop and saved together with LastActionDate. This removes
            // the operation from both unconfirmed queries.
            this.IsConfirmed = true;
            this.LastActionDate = DateTime.Now;
            this.Save();
        }
        /// <summary>
        /// Rolls the operation back: each of its transactions is cancelled, and a done one gives back what it moved.
        /// </summary>
        public void Rollback()
        {
            // Transactions already cancelled are skipped, so each one goes through SetState to
            // Cancelled at most once per call. A transaction with a null state is also cancelled.
            var cancelled = AccountTransactionState.Cancelled;
            foreach (AccountTransaction transaction in this.AccountTransactions.List)
                if (transaction.State == null || transaction.State.ObjectID != cancelled.ObjectID)
                    TradeContext.SetState(transaction, cancelled);
            this.IsRollbacked = true;
            this.LastActionDate = DateTime.Now;
            this.Save();
        }
        /// <summary>The operations among the given ones that are neither confirmed nor rolled back.</summary>
        public static List<AccountTransactionInfo> GetUnconfirmedTransactionInfos(IEnumerable<int> transactionInfoIds)
        {
            // Ids that are missing, confirmed or rolled back are simply absent from the result.
            // The filter imposes no order.
            return ORManager.GetObjectCollection(new Criteria(typeof(AccountTransactionInfo), new Filter(
                Criterion.Create("ID", transactionInfoIds, CriterionOperator.In), Criterion.Equal("IsConfirmed", false), Criterion.Equal("IsRollbacked", false))))
                .Cast<AccountTransactionInfo>().ToList();
        }
        /// <summary>
        /// The id is where the previous auto-rollback pass stopped, so a new pass can continue
        /// after it rather than start over. Selected are the unconfirmed ones after that id, by id, whose business
        /// operation allows the automatic rollback and whose time (BusinessOperationTimeOut, in seconds: chosen) has
        /// passed since their creation, except the ones whose rollback already failed and waits for a check.
        /// </summary>
        public static List<AccountTransactionInfo> GetUnconfirmedTransactionInfosForAutoRollback(int lastProcessedAccountTransactionInfoId)
        {
            // Now is read once, so every candidate is compared against the same moment.
            var now = DateTime.Now;
            // The ID, flags and IsAutoRollbackAllowed conditions go to the storage query. The
            // timeout and the failed-attribute checks run in memory on the loaded objects.
            return ORManager.GetObjectCollection(new Criteria(typeof(AccountTransactionInfo), new Filter(
                Criterion.Create("ID", lastProcessedAccountTransactionInfoId, CriterionOperator.Greater), Criterion.Equal("IsConfirmed", false),
                Criterion.Equal("IsRollbacked", false), Criterion.Equal("BusinessOperation.IsAutoRollbackAllowed", true))))
                .Cast<AccountTransactionInfo>()
                .Where(i => i.CreationDate.AddSeconds(i.BusinessOperation.BusinessOperationTimeOut) <= now
                    && i.FindBusinessOperationAttribute(BusinessOperationAttribute.Не_удалось_откатить_транзакцию) == null)
                .OrderBy(i => i.ID).ToList();
        }
        public void SetRollbackFailed(string errorMessage)
        {
            // This attribute is what the auto-rollback query excludes, so the operation stays out
            // of later passes. Each call adds another entry instead of replacing the previous
            // message.
            AddBusinessOperationAttribute(BusinessOperationAttribute.Не_удалось_откатить_транзакцию, stringValue: errorMessage);
            this.LastActionDate = DateTime.Now;
            this.Save();
        }

        /// <summary>
        /// Declared with new, this hides the base class's static member of the same name, and here
        /// it returns null.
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
        /// <summary>
        /// Each property reads and writes through the base object's Get and Set under a key equal
        /// to its name. Renaming a property requires renaming its key too.
        /// </summary>
        public AccountTransaction LastBlockingTransaction { get { return Get<AccountTransaction>("LastBlockingTransaction"); } set { Set("LastBlockingTransaction", value); } }
        #endregion
        #region CreationDate
        public DateTime CreationDate { get { return Get<DateTime>("CreationDate"); } set { Set("CreationDate", value); } }
        #endregion
        #region LastActionDate
        public DateTime LastActionDate { get { return Get<DateTime>("LastActionDate"); } set { Set("LastActionDate", value); } }
        #endregion
        #region AccountTransactions
        /// <summary>
        /// The child lists are fetched through GetChildList by name. Confirm and Rollback iterate
        /// AccountTransactions, and the attribute helpers use
        /// AccountTransactionBusinessOperationAttribute.
        /// </summary>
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
        /// IsConfirmed and IsRollbacked together drive CanConfirm, CanRollback and both unconfirmed
        /// queries. Confirm sets only IsConfirmed, and Rollback sets only IsRollbacked.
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
        /// <summary>
        /// Sum is kept in step with the Сумма attribute only when it is set through
        /// SetBusinessOperationSum.
        /// </summary>
        public decimal? Sum { get { return Get<decimal?>("Sum"); } set { Set("Sum", value); } }
        #endregion
    }
}
