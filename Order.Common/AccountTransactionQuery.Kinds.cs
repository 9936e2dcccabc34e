namespace Order.Common
{
    public partial class AccountTransactionQuery
    {
        /// <summary>Who asks for the transactions: the platform's operator or a trader (participant).</summary>
        public enum EnumUserType
        {
            Operator,
            Trader
        }

        /// <summary>The names of the result columns the query adds.</summary>
        public static partial class DataTableColumnName
        {
            public static readonly string RequisiteOwnerName;
            public static readonly string RequisiteOwnerINN;
            public static readonly string ExternalSystemOrderId;
            public static readonly string ExternalServiceName;
        }
    }

    /// <summary>The view of transactions the view query reads from.</summary>
    public enum AccountTransactionViewType
    {
        AccountTransactionViewFirst,
        AccountTransactionViewSecond
    }
}
