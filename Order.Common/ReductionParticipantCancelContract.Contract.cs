namespace Order.Common
{
    public partial class ReductionParticipantCancelContract
    {
        /// <summary>A query over the stored participants' cancellations.</summary>
        public static new ORM.Engine.Fetcher<ReductionParticipantCancelContract> Fetcher
        {
            get { return new ORM.Engine.Fetcher<ReductionParticipantCancelContract>(); }
        }

        /// <summary>The ID of the contract the participant refused (its contract's ID).</summary>
        public int ParticipantCancelId
        {
            get { return Contract == null ? 0 : Contract.ID; }
        }
    }
}
