namespace Order.Common
{
    /// <summary>The security context of the current session: who is authorized.</summary>
    public partial class SecurityContext
    {
        /// <summary>The participant the current session is authorized for, or null.</summary>
        public static Participant AuthorizedParticipant
        {
            get { return GlobalProcessor.CurrentParticipant; }
        }
    }
}
