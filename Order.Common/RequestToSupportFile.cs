/*
 * A serializable link entity that joins one RequestToSupport to one DocumentFile. Its integer Kind
 * has no range enforced here.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
	[global::System.Serializable]
	public class RequestToSupportFile : global::ORM.Engine.BaseObject
	{
		public static global::ORM.Engine.PathsCollection AllBaseAttributes { get; private set; }

		public int Id { get; set; }

		public global::Order.Common.RequestToSupport RequestToSupport { get; set; }

		public global::Order.Common.DocumentFile DocumentFile { get; set; }

		public int Kind { get; set; }
	}
}
