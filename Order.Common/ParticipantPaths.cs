using ORM.Engine;

namespace Order.Common
{
	/// <summary>Paths of Participant's attributes, as Account's path sets and criteria use them.</summary>
	public static class ParticipantPaths
	{
		private static readonly ParticipantPath Root = new ParticipantPath(null);

		public static PropertyPath ID { get { return Root.ID; } }
		public static PropertyPath Name { get { return Root.Name; } }
		public static PropertyPath INN { get { return Root.INN; } }
		public static PropertyPath OldID { get { return Root.OldID; } }
		public static PropertyPath Code { get { return Root.Code; } }
	}

	/// <summary>A Participant reached along a path (Account.Participant): its attributes one link further.</summary>
	public class ParticipantPath : PropertyPath
	{
		public ParticipantPath(string name) : base(name) { }

		public PropertyPath ID { get { return Sub("ID"); } }
		public PropertyPath Name { get { return Sub("Name"); } }
		public PropertyPath INN { get { return Sub("INN"); } }
		public PropertyPath OldID { get { return Sub("OldID"); } }
		public PropertyPath Code { get { return Sub("Code"); } }
	}
}
