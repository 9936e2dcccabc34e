using System;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common.Documents.Generating
{
	/// <summary>
	/// A participant's record of a lot's trading results (ОТК): the application, its prices and
	/// place, the qualification and the withdrawal of the claim. The records of the lots are stored
	/// by Register and found by lot with Find.
	/// </summary>
	public partial class SecondProtocolParticipantInfo : BaseObject
	{
		public int LotId { get; set; }
		public int LotParticipantId { get; set; }
		public Participant LotParticipant { get; set; }
		public int ApplicationNumber { get; set; }
		public decimal? Price { get; set; }
		public decimal? PriceWithPreference { get; set; }
		public decimal? LoweringPercent { get; set; }
		/// <summary>
		/// The place of the application by its price; 1 is the best.
		/// </summary>
		public int Place { get; set; }
		public bool IsWinner { get; set; }
		public bool? IsContractor { get; set; }
		public bool Qualified { get; set; }
		public bool QualifiedFail { get; set; }
		/// <summary>
		/// default(DateTime) when the participant was not qualified.
		/// </summary>
		public DateTime QualifiedDate { get; set; }
		public string LegalAddress { get; set; }
		public string OGRN { get; set; }
		public string EMail { get; set; }
		public bool IsClaimWithdrawn { get; set; }
		public DateTime WithdrawnDate { get; set; }
		public string WithdrawnInitiator { get; set; }
		/// <summary>
		/// When the record was taken in.
		/// </summary>
		public DateTime Created { get; set; }

		/// <summary>
		/// Stores the record for its lot.
		/// </summary>
		public static void Register(SecondProtocolParticipantInfo record)
		{
			record.Save();
		}

		/// <summary>
		/// The stored records of the filter's lot, in the order they were registered.
		/// </summary>
		public static IEnumerable<SecondProtocolParticipantInfo> Find(Filter filter)
		{
			return new SecondProtocolParticipantInfo().FindObjects(filter.LotId == null ? null : Criterion.Create("LotId", filter.LotId.Value))
				.Cast<SecondProtocolParticipantInfo>().ToList();
		}

		/// <summary>
		/// Conditions of Find; a null condition takes every record.
		/// </summary>
		public class Filter : IDisposable
		{
			public int? LotId { get; set; }

			public void Dispose()
			{
			}
		}
	}
}
