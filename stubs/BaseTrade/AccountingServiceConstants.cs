// Stands in for the accounting service's database constants (BaseTrade.CommonServices.AccountingServiceConstants):
// the names of its tables, their aliases in queries and columns, and its views.
namespace BaseTrade.CommonServices
{
	public static class AccountingServiceConstants
	{
		public static class TableNames
		{
			public static class Ord_REQUISITES { public const string Alias = "Ord_REQUISITES"; }
			public static class Ord_ACC_REQ_LINKS { public const string Alias = "Ord_ACC_REQ_LINKS"; }
			public static class Ord_CLIENTS
			{
				public const string Alias = "Ord_CLIENTS";
				public const string RequisiteOwnerName = "NAME";
				public const string RequisiteOwnerINN = "INN";
			}
			public static class Ord_ORDERS
			{
				public const string Alias = "Ord_ORDERS";
				public const string EXTERNALSYSTEMORDERID = "EXTERNALSYSTEMORDERID";
			}
			public static class Ord_EXTERNAL_SYSTEM_ORDERS
			{
				public const string Alias = "Ord_EXTERNAL_SYSTEM_ORDERS";
				public const string EXTERNALSYSTEMSERVICENAME = "EXTERNALSYSTEMSERVICENAME";
			}
		}

		/// <summary>The mapping of the accounting entities to the tables above (nothing of it is called yet).</summary>
		public static class DatabaseMapping
		{
		}

		public static class ViewNames
		{
			public sealed class Ord_V_ACCOUNT_TRANSACTIONS_SRC : View<Ord_V_ACCOUNT_TRANSACTIONS_SRC> { }
			public sealed class Ord_V_ACC_TRANSACTIONS_SRC : View<Ord_V_ACC_TRANSACTIONS_SRC> { }
		}

		/// <summary>A database view named like its class; GetInstance gives its one instance.</summary>
		public abstract class View<T> where T : View<T>, new()
		{
			private static readonly T Instance = new T();

			public static T GetInstance() { return Instance; }

			public string TableName { get { return typeof(T).Name; } }
		}
	}
}
