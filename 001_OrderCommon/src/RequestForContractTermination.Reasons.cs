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
