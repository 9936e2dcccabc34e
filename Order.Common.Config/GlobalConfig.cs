/*
 * Holds the application's settings in one static class: fixed constants, properties that read
 * appSettings on each call, and three link fields that the static constructor fills from the
 * resource lookup. In a build whose JIT optimizer is not disabled, the static constructor first
 * reloads the appSettings section through ResetConfiguration. A per-domain session token is made
 * lazily by GetSessionToken. WrapValue and UnwrapValue use it so that a wrapped value reads back
 * only while that token is current. ResetConfiguration clears the token, which makes every earlier
 * wrapped value unreadable.
 */
#pragma warning disable 1591
namespace Order.Common.Config {
    public static class GlobalConfig {
        /// <summary>
        /// Cache for the session token. It is null until GetSessionToken first runs, and
        /// ResetConfiguration sets it back to null.
        /// </summary>
        static string storedValue;
        public const bool UseFksPersonalServiceForCustomParameters = true;
        public const string WebServer = "www.auctionhub.example";
        public const string ConnectionPointServer = ".auctionhub.example";
        public const string WinAppTitlePrefix = "AuctionHub ";
        public const string CurrentIcon = null;
        public const string CurrentIconAdmin = null;
        public const string ParticipantLogonCookieName = "TELSAVEL.Participant.Logon";
        public const string ParticipantLogonCertificateCookieName = "TELSAVEL.Participant.LogonCertificate";
        /// <summary>
        /// These three fields are public and not readonly, so any caller can overwrite what the
        /// static constructor assigned.
        /// </summary>
        public static string Manual;
        public static string OtcRecoverPasswordPageUrl;
        public static string OtcChangePasswordPageUrl;
        public const string CreateReductionUrl = "http://zakupki.auctionhub.example";
        public static string Version {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return typeof(GlobalConfig).Assembly.GetName().Version.ToString();
            }
        }
        public static TargetEnviroment TargetEnviroment {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Nothing is cached here, so each read parses appSettings again and picks up a
                // section reloaded by ResetConfiguration.
                return GetTargetEnvironment();
            }
        }
        public static string AdminConnectionPointServerPort {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The raw string is passed through unparsed; a missing key gives null.
                return global::System.Configuration.ConfigurationManager.AppSettings["AdminConnectionPointServerPort"];
            }
        }
        public static string OperatorConnectionPointServerPort {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return global::System.Configuration.ConfigurationManager.AppSettings["OperatorConnectionPointServerPort"];
            }
        }
        /// <summary>
        /// The appSettings switch TimeshiftAllowed; false when it is missing or not a boolean.
        /// </summary>
        public static bool TimeshiftAllowed {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                bool allowed;
                // bool.TryParse ignores case and surrounding spaces, so "True" enables the switch,
                // while "1" or "yes" leave it false.
                return bool.TryParse(global::System.Configuration.ConfigurationManager.AppSettings["TimeshiftAllowed"], out allowed) && allowed;
            }
        }
        public static string SeminarUrl {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Null when the key is absent.
                return global::System.Configuration.ConfigurationManager.AppSettings["SeminarUrl"];
            }
        }
        /// <summary>
        /// Runs once, before the first use of any static member. Consts are not affected, since
        /// they are compiled into the callers. The reset step comes first so the three link fields
        /// are always assigned after it; it runs for a build without debugging only.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static GlobalConfig() {
            {
                if (IsProductionBuild()) {
                    ResetConfiguration();
                }
                // An exception from the lookup fails the type initializer, and every later use of
                // GlobalConfig then throws TypeInitializationException.
                Manual = global::ResourceHost.ResourceLookup.AWBT2LFw3(96);
                OtcRecoverPasswordPageUrl = global::ResourceHost.ResourceLookup.AWBT2LFw3(134);
                OtcChangePasswordPageUrl = global::ResourceHost.ResourceLookup.AWBT2LFw3(252);
            }
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSessionToken() {
            // One token per application domain, made on first use and dropped by ResetConfiguration.
            return storedValue ?? (storedValue = global::System.Guid.NewGuid().ToString("N"));
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object WrapValue(object o) {
            // The result is a two-element array in the order token, value, which is exactly the
            // shape UnwrapValue checks for.
            return new object[] { GetSessionToken(), o };
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object UnwrapValue(object o) {
            // Only a value wrapped under the current token is given back.
            object[] wrapped = o as object[];
            // Object.Equals compares the token strings by value. A value wrapped before
            // ResetConfiguration carries the old GUID and now gives null. So does a wrapped null,
            // so the caller cannot tell a mismatch from a stored null.
            return wrapped != null && wrapped.Length == 2 && Equals(wrapped[0], GetSessionToken()) ? wrapped[1] : null;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsProductionBuild() {
            global::System.Diagnostics.DebuggableAttribute debuggable = (global::System.Diagnostics.DebuggableAttribute)global::System.Attribute.GetCustomAttribute(
                typeof(GlobalConfig).Assembly, typeof(global::System.Diagnostics.DebuggableAttribute));
            // With no DebuggableAttribute the result is true. The attribute with its JIT optimizer
            // disabled, as in a usual Debug build, gives false.
            return debuggable == null || !debuggable.IsJITOptimizerDisabled;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsLegacyMode() {
            bool legacy;
            // Parsed like TimeshiftAllowed: only a case-insensitive "true" gives true.
            return bool.TryParse(global::System.Configuration.ConfigurationManager.AppSettings["LegacyMode"], out legacy) && legacy;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static TargetEnviroment GetTargetEnvironment() {
            // The appSettings value TargetEnviroment names the environment (BEE, EV3); missing or unknown gives Default.
            TargetEnviroment target;
            // Enum.TryParse also accepts numeric text such as "42" and comma-joined names.
            // IsDefined turns any such value that matches no single member into Default. A null
            // setting makes TryParse fail, which also gives Default.
            return global::System.Enum.TryParse(global::System.Configuration.ConfigurationManager.AppSettings["TargetEnviroment"], true, out target)
                && global::System.Enum.IsDefined(typeof(TargetEnviroment), target) ? target : TargetEnviroment.Default;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResetConfiguration() {
            // The settings are read again from the configuration file, under a new session token.
            global::System.Configuration.ConfigurationManager.RefreshSection("appSettings");
            // The next GetSessionToken call makes a fresh GUID. When this runs from the static
            // constructor, the field is still null, so only the refresh has an effect.
            storedValue = null;
        }
    }
}
