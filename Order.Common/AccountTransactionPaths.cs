using ORM.Engine;

namespace Order.Common
{
	/// <summary>Paths of AccountTransaction's attributes, as the balance queries of Account use them.</summary>
	public static class AccountTransactionPaths
	{
		public static PropertyPath ID { get { return new PropertyPath("ID"); } }
		public static AccountPath Account { get { return new AccountPath("Account"); } }
		public static AccountPath DestinationAccount { get { return new AccountPath("DestinationAccount"); } }
		public static TypedPath Type { get { return new TypedPath("Type"); } }
		public static TypedPath State { get { return new TypedPath("State"); } }
		public static PropertyPath Sum { get { return new PropertyPath("Sum"); } }
		public static PropertyPath Date { get { return new PropertyPath("Date"); } }
		public static AccountPath RelatedTo { get { return new AccountPath("RelatedTo"); } }

		/// <summary>A reference to a lookup row (type, state): its ID one link further.</summary>
		public class TypedPath : PropertyPath
		{
			public TypedPath(string name) : base(name) { }

			public PropertyPath ID { get { return Sub("ID"); } }
		}
	}
}
