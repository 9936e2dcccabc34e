using System;
using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// A notification of a contract or a complaint action for the registry: the message it carries and the
	/// registry fields copied from it.
	/// </summary>
	[Serializable]
	public class Notification : BaseObject
	{
		public int ID { get; set; }

		public Message Message { get; set; }

		public Guid GUID { get; set; }

		public string Number { get; set; }

		public DateTime DateOf { get; set; }

		public string Name { get; set; }

		public string NameOrg { get; set; }

		public string INN { get; set; }

		public string KPP { get; set; }

		/// <summary>The kind of registry record (8: the register of unfair participants' complaints).</summary>
		public int Type { get; set; }

		public int Subsystem { get; set; }

		public bool Printed { get; set; }

		public bool IsFAS { get; set; }

		public User User { get; set; }

		public SynkFAS FAS { get; set; }

		public int? StageOf { get; set; }

		public DateTime? EndDate { get; set; }
	}
}
