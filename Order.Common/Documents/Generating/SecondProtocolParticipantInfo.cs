/*
 * Serializable holder of one participant's identifiers, names and contact details, kept in public
 * fields that callers set directly; the parameterless constructor leaves every field at its
 * default value.
 */
using System;

namespace Order.Common.Documents.Generating
{
	[Serializable]
	public partial class SecondProtocolParticipantInfo
	{
		public int ID;
		public int OtcID;
		public string Name;
		public string FullName;
		public string INN;
		public string KPP;
		public string Address;
		public string PostAddress;
		public string Phone;
		public string Email;

		#region Constructors

		public SecondProtocolParticipantInfo()
		{
		}

		public SecondProtocolParticipantInfo(Participant participant)
		{
		}

		#endregion
	}
}
