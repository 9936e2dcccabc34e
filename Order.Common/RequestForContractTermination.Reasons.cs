using System.Runtime.CompilerServices;

namespace Order.Common
{
    public partial class RequestForContractTermination
    {
        /// <summary>The reason of the termination as it is published (the text of the reason).</summary>
        public string PublishTerminationReason
        {
            get { return ContractTerminationReasonText; }
        }

        /// <summary>The participant's own reason for the termination.</summary>
        public string ParticipantTerminationReason
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue<string>("ParticipantTerminationReason"); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue("ParticipantTerminationReason", value); }
        }
    }
}

namespace Order.Common
{
    public partial class RequestForContractTermination
    {
        /// <summary>A query over the stored termination requests.</summary>
        public static new ORM.Engine.Fetcher<RequestForContractTermination> Fetcher
        {
            get { return new ORM.Engine.Fetcher<RequestForContractTermination>(); }
        }

        public int Id
        {
            get { return ID; }
        }

        /// <summary>The ID of the contract to terminate.</summary>
        public int ContractId
        {
            get { return Contract == null ? 0 : Contract.ID; }
        }
    }
}
