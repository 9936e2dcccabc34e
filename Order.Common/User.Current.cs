using System.Configuration;

namespace Order.Common
{
    public partial class User
    {
        /// <summary>
        /// The user of the current session (GlobalProcessor.CurrentUser): use it where a User is
        /// expected, or read AsUser.
        /// </summary>
        public static CurrentUserAccess CurrentUser => new CurrentUserAccess();

        /// <summary>
        /// Whether certificates are matched by the OpenSSL subject hash (appSettings
        /// "SupportOpenSslSubjectHash"; off when not set): then the current role of the officials
        /// with the right to sign applies, else the old one.
        /// </summary>
        private static bool потдержка_openssl_subject_hash
        {
            get
            {
                bool value;
                return bool.TryParse(ConfigurationManager.AppSettings["SupportOpenSslSubjectHash"], out value) && value;
            }
        }

        public sealed class CurrentUserAccess
        {
            public User AsUser => GlobalProcessor.CurrentUser;

            public static implicit operator User(CurrentUserAccess access) => access?.AsUser;
        }
    }
}
