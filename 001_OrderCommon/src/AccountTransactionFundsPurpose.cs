using System;
using System.Security;
using ORM.Engine;
namespace Order.Common{
    /// <summary>
    /// Цель финансовой операции
    /// </summary>
    [Serializable]
    public class AccountTransactionFundsPurpose : BaseObject
    {
        /// <summary>
        /// Predefined purposes. AccountTransactionInfo.Create takes one of these as its purpose
        /// argument.
        /// </summary>
        public static AccountTransactionFundsPurpose Обеспечение_заявки { get { return default(AccountTransactionFundsPurpose); } }
        public static AccountTransactionFundsPurpose Комиссия_площадки { get { return default(AccountTransactionFundsPurpose); } }
        public static AccountTransactionFundsPurpose Обеспечение_контракта { get { return default(AccountTransactionFundsPurpose); } }
        /// <summary>
        /// Hides the BaseObject member through new; resolved by the type named at the call site.
        /// </summary>
        public static new PathsCollection AllBaseAttributes { get { return null; } }

        #region ID
        public int ID { get { return default(int); } set { } }
        #endregion
        #region Name
        public string Name { get { return default(string); } set { } }
        #endregion
    }
}
