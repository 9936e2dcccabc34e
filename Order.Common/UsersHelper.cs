namespace Order.Common.Helpers
{
    /// <summary>
    /// The user of the current session (GlobalProcessor.CurrentUser) as the request workflows ask about it.
    /// </summary>
    public static class UsersHelper
    {
        /// <summary>The session's user, or null outside a session.</summary>
        public static User CurrentUser
        {
            get { return GlobalProcessor.CurrentUser; }
        }

        /// <summary>The session user's login, or null outside a session.</summary>
        public static string CurrentUserLogin
        {
            get { return CurrentUser == null ? null : CurrentUser.Login; }
        }

        /// <summary>The ID of the session user's participant, 0 when there is none.</summary>
        public static int CurrentUserParticipantId
        {
            get { return CurrentUser == null || CurrentUser.Participant == null ? 0 : CurrentUser.Participant.ID; }
        }

        /// <summary>Whether the participant is the session user's participant (never for a null participant).</summary>
        public static bool IsCurrentUserParticipant(Participant participant)
        {
            return participant != null && CurrentUserParticipantId != 0 && participant.ID == CurrentUserParticipantId;
        }
    }
}
