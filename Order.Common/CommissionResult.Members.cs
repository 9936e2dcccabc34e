using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// A member's result row in a protocol: the protocol and member it belongs to, the vote type and the
    /// participants it was given on.
    /// </summary>
    public partial class CommissionResult
    {
        /// <summary>The protocol the result was given in.</summary>
        public ReductionProtocol Protocol { get { return GetValue<ReductionProtocol>("Protocol"); } set { SetValue("Protocol", value); } }

        /// <summary>The member who voted.</summary>
        public CommissionUser User { get { return GetValue<CommissionUser>("User"); } set { SetValue("User", value); } }

        /// <summary>The vote type of the result, matched with the display options' vote types.</summary>
        public int Result { get { return GetValue<int>("Result"); } set { SetValue("Result", value); } }

        /// <summary>The participants the result was given on: the stored CommissionUserResult rows of this result.</summary>
        public List<CommissionUserResult> UserResults
        {
            get { return new ChildList(this, typeof(CommissionUserResult), "CommissionResult").Cast<CommissionUserResult>().ToList(); }
        }
    }

    /// <summary>
    /// One participant's application in a member's result row.
    /// </summary>
    public class CommissionUserResult : BaseObject
    {
        public int ID { get; set; }

        public CommissionResult CommissionResult { get; set; }

        public ProtocolLotParticipant LotParticipant { get; set; }

        /// <summary>ID of the participant's application in the protocol (0 without one).</summary>
        public int LotParticipantId
        {
            get { return LotParticipant != null ? LotParticipant.ID : 0; }
        }
    }

    public partial class ReductionProtocol
    {
        /// <summary>Результаты голосования членов комиссии: the stored CommissionResult rows of this protocol.</summary>
        public List<CommissionResult> CommissionResults
        {
            get { return new ChildList(this, typeof(CommissionResult), "Protocol").Cast<CommissionResult>().ToList(); }
        }

        /// <summary>Члены комиссии, голосовавшие по протоколу: the members of its results, each once.</summary>
        public List<CommissionUser> CommissionUsers
        {
            get { return CommissionResults.Where(result => result.User != null).Select(result => result.User).Distinct().ToList(); }
        }
    }

    public partial class CommissionUser
    {
        /// <summary>Порядок члена комиссии в списках протокола</summary>
        public int OrderingIndex { get { return GetValue<int>("OrderingIndex"); } set { SetValue("OrderingIndex", value); } }
    }
}
