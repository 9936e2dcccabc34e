namespace Order.Common
{
    /// <summary>The security context of the current session: who is authorized.</summary>
    public partial class SecurityContext
    {
        public SecurityContext()
        {
        }

        /// <summary>The context of an operation run for the user.</summary>
        public SecurityContext(Security.Common.User user)
        {
            User = user;
        }

        /// <summary>The user the operation runs for (null for the session's context).</summary>
        public Security.Common.User User { get; private set; }

        /// <summary>The participant the current session is authorized for, or null.</summary>
        public static Participant AuthorizedParticipant
        {
            get { return GlobalProcessor.CurrentParticipant; }
        }
    }
}
