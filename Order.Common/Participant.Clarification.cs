using System;
using ORM.Engine;

namespace Order.Common
{
	// The participant's side of the clarification requests: the lot participation it asks in, the
	// publisher of the purchase it deals with, and its requests.
	public partial class Participant
	{
		/// <summary>The lot participation the participant acts in.</summary>
		public LotParticipant LotParticipant { get { return GetValue<LotParticipant>("LotParticipant"); } set { SetValue("LotParticipant", value); } }

		/// <summary>The publisher of the purchase the participant deals with.</summary>
		public PurchasePublisher PurchasePublisher { get { return GetValue<PurchasePublisher>("PurchasePublisher"); } set { SetValue("PurchasePublisher", value); } }

		/// <summary>The lot of the participant's lot participation (null when there is none).</summary>
		public Lot Lot
		{
			get { return LotParticipant == null ? null : LotParticipant.Lot; }
		}

		/// <summary>The participant's clarification requests.</summary>
		public ChildList RequestForClarificationDocs
		{
			get { return GetChildList<RequestForClarificationDoc>("Participant.RequestForClarificationDocs"); }
		}
	}
}
