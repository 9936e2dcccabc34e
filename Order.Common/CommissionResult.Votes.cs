using System;

namespace Order.Common
{
    /// <summary>
    /// The vote results that the protocol generators compare and print (each one shared value, equal only to
    /// itself, whose text is its name), and the vote and absence a member's result row carries.
    /// </summary>
    public partial class CommissionResult
    {
        public static readonly CommissionResult Accepted = new CommissionResult("Accepted");
        public static readonly CommissionResult NotAccepted = new CommissionResult("NotAccepted");
        public static readonly CommissionResult AbsendedAccept = new CommissionResult("AbsendedAccept");
        public static readonly CommissionResult ClaimsWithdrawalAccept = new CommissionResult("ClaimsWithdrawalAccept");
        public static readonly CommissionResult ClaimsWithdrawalReject = new CommissionResult("ClaimsWithdrawalReject");

        private readonly string _vote;

        /// <summary>A member's vote of this result (Voting.VoteEnum as a number).</summary>
        public int Vote { get; set; }

        /// <summary>Whether the member was absent (null: not recorded).</summary>
        public bool? IsAbsent { get; set; }

        public CommissionResult()
        {
        }

        private CommissionResult(string vote)
        {
            _vote = vote;
        }

        public override string ToString()
        {
            return _vote ?? base.ToString();
        }
    }
}
