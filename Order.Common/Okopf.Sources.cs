using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// Columns of the OKOPF classifier in the reference data (БОПМ) that Okopf rows are read from.
	/// </summary>
	public static class Bopm
	{
		public static readonly Path CodeAttr = new Path("CODE");
		public static readonly Path SingularNameAttr = new Path("SINGULAR_NAME");
		public static readonly Path FullNameAttr = new Path("FULL_NAME");
	}

	/// <summary>
	/// Columns of the accounting system's (ОЕБС) reference data.
	/// </summary>
	public static class Oebs
	{
		public static class Auction
		{
			public static class Okopf
			{
				/// <summary>The identifier of an OKOPF row.</summary>
				public static readonly Path IdAttribute = new Path("OID");
			}
		}
	}
}
