/*
 * Reference entity naming the purpose of a financial operation, with three predefined values
 * exposed as static properties.
 */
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
        /// Each static property calls GetPregeneratedObject with its own fixed key on every read.
        /// AccountTransactionInfo.Create takes one of these values as the Purpose of a new
        /// operation.
        /// </summary>
        public static AccountTransactionFundsPurpose Обеспечение_заявки { get { return GetPregeneratedObject<AccountTransactionFundsPurpose>(1); } }
        public static AccountTransactionFundsPurpose Комиссия_площадки { get { return GetPregeneratedObject<AccountTransactionFundsPurpose>(2); } }
        public static AccountTransactionFundsPurpose Обеспечение_контракта { get { return GetPregeneratedObject<AccountTransactionFundsPurpose>(3); } }
        public static new PathsCollection AllBaseAttributes { get { return null; } }

        #region ID
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        #endregion
        #region Name
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
        #endregion
    }
}
