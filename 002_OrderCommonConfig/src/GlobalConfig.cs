#pragma warning disable 1591
namespace Order.Common.Config {
    public static class GlobalConfig {
        static string storedValue;
        /// <summary>
        /// Const values are copied into every assembly that reads them, so changing any const here
        /// means rebuilding those assemblies too.
        /// </summary>
        public const bool UseFksPersonalServiceForCustomParameters = true;
        public const string WebServer = "www.auctionhub.example";
        /// <summary>
        /// The leading dot is part of the value, so it reads as a domain suffix and not as a full
        /// host name.
        /// </summary>
        public const string ConnectionPointServer = ".auctionhub.example";
        public const string WinAppTitlePrefix = "AuctionHub ";
        public const string CurrentIcon = null;
        public const string CurrentIconAdmin = null;
        /// <summary>
        /// The two cookie names differ only in their last segment, so keep them distinct when
        /// renaming.
        /// </summary>
        public const string ParticipantLogonCookieName = "TELSAVEL.Participant.Logon";
        public const string ParticipantLogonCertificateCookieName = "TELSAVEL.Participant.LogonCertificate";
        /// <summary>
        /// Manual and the two password page links stay null until the static constructor has run.
        /// </summary>
        public static string Manual;
        public static string OtcRecoverPasswordPageUrl;
        public static string OtcChangePasswordPageUrl;
        public const string CreateReductionUrl = "http://zakupki.auctionhub.example";
        public static string Version {
            // NoInlining makes the getter run as a real call each time instead of being folded
            // into the caller.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        public static TargetEnviroment TargetEnviroment {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return default(TargetEnviroment);
            }
        }
        public static string AdminConnectionPointServerPort {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        public static string OperatorConnectionPointServerPort {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        /// <summary>
        /// This always returns true and takes no input.
        /// </summary>
        public static bool TimeshiftAllowed {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return true;
            }
        }
        public static string SeminarUrl {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return null;
            }
        }
        /// <summary>
        /// Runs once, before the first use of any static member. Consts are not affected, since
        /// they are compiled into the callers. The reset step comes first so the three link fields
        /// are always assigned after it. As IsProductionBuild always returns true, the reset step
        /// always runs.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static GlobalConfig() {
            {
                if (IsProductionBuild()) {
                    ResetConfiguration();
                }
                // The numbers are keys for the resource lookup. Keep each one paired with its
                // field, because swapping them sends the manual or password links to the wrong
                // text.
                Manual = global::ResourceHost.ResourceLookup.AWBT2LFw3(96);
                OtcRecoverPasswordPageUrl = global::ResourceHost.ResourceLookup.AWBT2LFw3(134);
                OtcChangePasswordPageUrl = global::ResourceHost.ResourceLookup.AWBT2LFw3(252);
            }
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSessionToken() {
            return null;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object WrapValue(object o) {
            return null;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object UnwrapValue(object o) {
            return null;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsProductionBuild() {
            return true;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsLegacyMode() {
            return true;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static TargetEnviroment GetTargetEnvironment() {
            return default(TargetEnviroment);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResetConfiguration() {
        }
    }
}
