using System.Collections.Generic;
using System.Linq;

namespace Order.Common.Documents.Generating
{
	public abstract partial class ProtocolDocumentGenerator
	{
		protected partial class CommissionResultInfo
		{
			/// <summary>The participants the member's result was given on.</summary>
			public List<CommissionUserResult> UserResults { get; set; }
		}

		/// <summary>
		/// The members' results as table rows, in the given order, of the kind asked for: All; Admitted (given on
		/// an application rejected neither on its content nor by the commission); NotAdmitted (on a rejected one);
		/// Absent (the member was absent).
		/// </summary>
		protected IEnumerable<CommissionResultInfo> GetCommissionResultInfos(IEnumerable<CommissionResult> results, CommissionResultsType type)
		{
			foreach (var result in results)
			{
				var userResults = result.UserResults;
				bool kept;
				switch (type)
				{
					case CommissionResultsType.Admitted:
						kept = userResults.Any(ur => ur.LotParticipant != null && ur.LotParticipant.AppRejectReason == null && ur.LotParticipant.CommissionRejectReason == null);
						break;
					case CommissionResultsType.NotAdmitted:
						kept = userResults.Any(ur => ur.LotParticipant != null && (ur.LotParticipant.AppRejectReason != null || ur.LotParticipant.CommissionRejectReason != null));
						break;
					case CommissionResultsType.Absent:
						kept = result.IsAbsent == true;
						break;
					default:
						kept = true;
						break;
				}
				if (!kept)
					continue;

				var fullName = result.User != null ? result.User.GetFullName() : null;
				yield return new CommissionResultInfo
				{
					CommissionUser = result.User != null ? new CommissionUserInfo(result.User.ID, fullName, result) { FIO = fullName } : null,
					CommissionFullName = fullName,
					CommissionResult = result,
					UserResults = userResults
				};
			}
		}
	}
}
