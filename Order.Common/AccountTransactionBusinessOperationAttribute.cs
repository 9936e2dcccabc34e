/*
 * Holds one attribute value recorded for a billing transaction. It links an AccountTransactionInfo
 * to a BusinessOperationAttribute and carries the value in one of four typed slots. Each property
 * reads and writes through the base object's Get and Set, under a key string equal to its own
 * name.
 */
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
        /// Declared with new, this hides the base class's static member of the same name, and here
        /// it returns null.
        /// </summary>
        public static new PathsCollection AllBaseAttributes { get { return null; } }

        #region ID
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        #endregion
        #region AccountTransactionInfo
        public AccountTransactionInfo AccountTransactionInfo { get { return Get<AccountTransactionInfo>("AccountTransactionInfo"); } set { Set("AccountTransactionInfo", value); } }
        #endregion
        #region BusinessOperationAttribute
        public BusinessOperationAttribute BusinessOperationAttribute { get { return Get<BusinessOperationAttribute>("BusinessOperationAttribute"); } set { Set("BusinessOperationAttribute", value); } }
        #endregion
        #region IntValue
        /// <summary>
        /// These are the four nullable value slots.
        /// AccountTransactionInfo.CreateBusinessOperationAttribute assigns all four and leaves null
        /// the ones not passed, so a reader picks the slot that fits the attribute.
        /// </summary>
        public int? IntValue { get { return Get<int?>("IntValue"); } set { Set("IntValue", value); } }
        #endregion
        #region VarcharValue
        public string VarcharValue { get { return Get<string>("VarcharValue"); } set { Set("VarcharValue", value); } }
        #endregion
        #region DateValue
        public DateTime? DateValue { get { return Get<DateTime?>("DateValue"); } set { Set("DateValue", value); } }
        #endregion
        #region DecimalValue
        public decimal? DecimalValue { get { return Get<decimal?>("DecimalValue"); } set { Set("DecimalValue", value); } }
        #endregion
    }
}
