/*
 * A serializable entity that links a DocumentFile to two RegistratorHistory records, Open and
 * Close, along with a free-text Message. It holds data only and has no behaviour of its own.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
	[global::System.Serializable]
	public partial class RegistratorHistoryFile : global::ORM.Engine.BaseObject
	{
		public static global::ORM.Engine.PathsCollection AllBaseAttributes { get; private set; }

		public int ID { get; set; }

		public global::Order.Common.RegistratorHistory Open { get; set; }

		public global::Order.Common.RegistratorHistory Close { get; set; }

		public global::Order.Common.DocumentFile DocumentFile { get; set; }

		public string Message { get; set; }
	}
}
