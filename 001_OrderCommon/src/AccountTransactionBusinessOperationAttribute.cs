using System;
using System.Security;
using ORM.Engine;
namespace Order.Common{
    /// <summary>
    /// Использованные сущности в выбранных бизнес-операциях биллинга
    /// </summary>
    [Serializable]
    public class AccountTransactionBusinessOperationAttribute : BaseObject
    {
        /// <summary>
        /// Declared with new, so it hides the BaseObject member; being static, the type named at
        /// the call site decides which one is used.
        /// </summary>
        public static new PathsCollection AllBaseAttributes { get { return null; } }

        #region ID
        public int ID { get { return default(int); } set { } }
        #endregion
        #region AccountTransactionInfo
        public AccountTransactionInfo AccountTransactionInfo { get { return default(AccountTransactionInfo); } set { } }
        #endregion
        #region BusinessOperationAttribute
        public BusinessOperationAttribute BusinessOperationAttribute { get { return default(BusinessOperationAttribute); } set { } }
        #endregion
        #region IntValue
        /// <summary>
        /// Holds the value of one business operation attribute for a transaction. The value goes in
        /// the nullable column that fits its type: IntValue, VarcharValue, DateValue or
        /// DecimalValue.
        /// </summary>
        public int? IntValue { get { return default(int?); } set { } }
        #endregion
        #region VarcharValue
        public string VarcharValue { get { return default(string); } set { } }
        #endregion
        #region DateValue
        public DateTime? DateValue { get { return default(DateTime?); } set { } }
        #endregion
        #region DecimalValue
        public decimal? DecimalValue { get { return default(decimal?); } set { } }
        #endregion
    }
}
