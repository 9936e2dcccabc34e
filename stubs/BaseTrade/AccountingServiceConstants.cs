// Stands in for the accounting service's constants library: the names of its tables, views and columns as the
// account transaction queries build their SQL from them.
namespace BaseTrade.CommonServices
{
    /// <summary>
    /// Holds the names of tables, views and columns as string constants; each view class passes its
    /// name to View&lt;T&gt;, whose GetInstance builds an instance on first call and keeps it in a
    /// static field per view type.
    /// </summary>
    public static class AccountingServiceConstants
    {
        public static class TableNames
        {
            public static class Ord_REQUISITES
            {
                public const string Alias = "Ord_REQUISITES";
            }

            public static class Ord_ACC_REQ_LINKS
            {
                public const string Alias = "Ord_ACC_REQ_LINKS";
            }

            public static class Ord_CLIENTS
            {
                public const string RequisiteOwnerName = "NAME";
                public const string RequisiteOwnerINN = "INN";
            }

            public static class Ord_ORDERS
            {
                public const string EXTERNALSYSTEMORDERID = "EXTERNALSYSTEMORDERID";
            }

            public static class Ord_EXTERNAL_SYSTEM_ORDERS
            {
                public const string Alias = "Ord_EXTERNAL_SYSTEM_ORDERS";
                public const string EXTERNALSYSTEMSERVICENAME = "EXTERNALSYSTEMSERVICENAME";
            }
        }

        public static class DatabaseMapping
        {
            /// <summary>The column of the external system's order ID.</summary>
            public const string ExternalSystemOrderId = "EXTERNALSYSTEMORDERID";
        }

        public static class ViewNames
        {
            public class Ord_V_ACCOUNT_TRANSACTIONS_SRC : View<Ord_V_ACCOUNT_TRANSACTIONS_SRC>
            {
                public Ord_V_ACCOUNT_TRANSACTIONS_SRC() : base("Ord_V_ACCOUNT_TRANSACTIONS_SRC") { }
            }

            public class Ord_V_ACC_TRANSACTIONS_SRC : View<Ord_V_ACC_TRANSACTIONS_SRC>
            {
                public Ord_V_ACC_TRANSACTIONS_SRC() : base("Ord_V_ACC_TRANSACTIONS_SRC") { }
            }

            /// <summary>A database view: its one instance and its name.</summary>
            public abstract class View<T> where T : View<T>, new()
            {
                private static T _instance;

                protected View(string tableName) { TableName = tableName; }

                public string TableName { get; private set; }

                public static T GetInstance() { return _instance ?? (_instance = new T()); }
            }
        }
    }
}
