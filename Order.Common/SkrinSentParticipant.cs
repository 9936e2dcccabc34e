/*
 * A serializable log record that ties a Participant to a SendDate and a ServiceError string. It
 * carries data only.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
	[global::System.Serializable]
	public class SkrinSentParticipant : global::ORM.Engine.BaseObject
	{
		public static global::ORM.Engine.PathsCollection AllBaseAttributes { get; private set; }

		public int ID { get; set; }

		public global::Order.Common.Participant Participant { get; set; }

		public global::System.DateTime SendDate { get; set; }

		public string ServiceError { get; set; }
	}
}
