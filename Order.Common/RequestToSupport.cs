/*
 * A serializable record of a support request. It holds the sender's contact details, organization
 * identifiers, subject, message, timestamp and an integer Status, plus a child list of attached
 * files.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
	[global::System.Serializable]
	public class RequestToSupport : global::ORM.Engine.BaseObject
	{
		public static global::ORM.Engine.PathsCollection AllBaseAttributes { get; private set; }

		public int Id { get; set; }

		public string UserName { get; set; }

		public string OrganizationInn { get; set; }

		public long OrganizationRoleId { get; set; }

		public string PhoneNumber { get; set; }

		public string EMail { get; set; }

		public string RequestSubject { get; set; }

		public string RequestMessage { get; set; }

		public global::System.DateTime RequestDateTime { get; set; }

		public int Status { get; set; }

		/// <summary>
		/// The setter is private, so outside code can change the list's contents but can never swap
		/// in a different list.
		/// </summary>
		public global::ORM.Engine.ChildList RequestFiles { get; private set; }
	}
}
