using System;
using System.Collections.Generic;
using ORM.Engine;

namespace Order.Common.Documents.Generating
{
	/// <summary>
	/// The data objects the protocol tables are filled from: what they hold besides their step reads.
	/// </summary>
	public abstract partial class ProtocolDocumentGenerator
	{
		/// <summary>One row of a commission results table: the member (or the participant) and the result.</summary>
		protected partial class CommissionResultInfo
		{
			/// <summary>The member who voted; null in a participant's row.</summary>
			public CommissionUserInfo CommissionUser { get; set; }

			/// <summary>Фамилия и инициалы члена комиссии</summary>
			public string CommissionFullName { get; set; }

			public CommissionResult CommissionResult { get; set; }

			public int ParticipantId { get; set; }

			public string ParticipantName { get; set; }

			/// <summary>Номер заявки участника</summary>
			public string ParticipantApplicationNumber { get; set; }

			public bool ParticipantIsClaimWithdrawn { get; set; }

			public DateTime? ParticipantClaimWithdrawnDate { get; set; }

			/// <summary>Who withdrew the claim (null: not withdrawn or not known).</summary>
			public string ParticipantClaimWithdrawnInitiator { get; set; }
		}

		/// <summary>A member with the accept and decline votes given for one participant.</summary>
		protected partial class LotParticipantCommissionVoteInfo
		{
			public ProtocolLotParticipant LotParticipant { get; set; }

			public int AcceptCount { get; set; }

			public int DeclineCount { get; set; }
		}

		/// <summary>A participant with the members' commented votes on it.</summary>
		protected partial class LotParticipantVoteCommentsInfo
		{
			public ProtocolLotParticipant LotParticipant { get; set; }

			public List<BaseObject> Comments { get; set; }
		}

		/// <summary>A member as the tables name it.</summary>
		protected partial class CommissionUserInfo
		{
			/// <summary>A member given by name, role and position rather than by a stored user.</summary>
			public CommissionUserInfo()
			{
			}

			/// <summary>Фамилия, имя, отчество</summary>
			public string FIO;

			/// <summary>Роль в комиссии</summary>
			public string CommissionRoleName;

			/// <summary>Должность</summary>
			public string Position;
		}
	}
}
