/*
 * Exposes application settings as typed static properties. Each property reads a string by key
 * through GetValue and turns it into a version, flag, number, enum or URL, with a fallback when
 * the value is absent. OosVersion caches its value in a static field after the first successful
 * read, so later changes to that setting are not picked up, and OosSchemeVersion is fixed. The
 * other properties call GetValue again on every access. The named version fields give fixed values
 * to compare with OosVersion.
 */
using System;
using System.Configuration;
using System.Web.Configuration;

namespace Order.Common
{
    public static partial class Configuration
    {
        /// <summary>
        /// Версия 5.2
        /// </summary>
        public static readonly Version OosVersion_5_2 = new Version(5, 2);

        /// <summary>
        /// Версия 5.1
        /// </summary>
        public static readonly Version OosVersion_5_1 = new Version(5, 1);

        /// <summary>
        /// Версия 5.0
        /// </summary>
        public static readonly Version OosVersion_5_0 = new Version(5, 0);

        /// <summary>
        /// Версия 4.6
        /// </summary>
        public static readonly Version OosVersion_4_6 = new Version(4, 6);

        /// <summary>
        /// Версия 4.5
        /// </summary>
        public static readonly Version OosVersion_4_5 = new Version(4, 5);

        /// <summary>
        /// Версия 4.4
        /// </summary>
        public static readonly Version OosVersion_4_4 = new Version(4, 4);

        /// <summary>
        /// Версия 4.3.100
        /// </summary>
        public static readonly Version OosVersion_4_3_100 = new Version(4, 3, 100);

        /// <summary>
        /// Версия 4.3
        /// </summary>
        public static readonly Version OosVersion_4_3 = new Version(4, 3);

        /// <summary>
        /// Both fields stay null until their property is first read, and then keep their value for
        /// the lifetime of the class.
        /// </summary>
        private static Version _oosVersion;
        private static Version _oosSchemeVersion;

        /// <summary>
        /// Версия ПО ОЕИС
        /// </summary>
        public static Version OosVersion
        {
            get
            {
                if (_oosVersion == null)
                {
                    string s = GetValue("OosVersion");
                    // A missing or empty setting falls back to 4.3, and "5.1" gives 5.1. Malformed
                    // text makes the Version constructor throw before the assignment, so the field
                    // stays null and the next access tries again.
                    _oosVersion = string.IsNullOrEmpty(s) ? OosVersion_4_3 : new Version(s);
                }
                return _oosVersion;
            }
        }

        /// <summary>
        /// Версия схемы экспорта
        /// </summary>
        public static Version OosSchemeVersion
        {
            get
            {
                if (_oosSchemeVersion == null)
                {
                    // This value does not come from the settings and is always 4.6.
                    _oosSchemeVersion = new Version(4, 6);
                }
                return _oosSchemeVersion;
            }
        }

        public static bool FillAbandonedReasonTagInSingleRequestProtocol
        {
            get
            {
                string s = GetValue("FillAbandonedReasonTagInSingleRequestProtocol");

                bool b;
                // The result is true unless bool.TryParse reads the text as false. A missing,
                // empty or unparseable value such as "yes" short-circuits to true before b is
                // read.
                return (string.IsNullOrEmpty(s) || !bool.TryParse(s, out b) || b);
            }
        }

        /// <summary>
        /// Флаг выгрузки протоколов ЭФ 4.2 для ЭА, в котором все отклонены
        /// </summary>
        public static bool SendProtocolEFInvalidationInNoPriceOffers
        {
            // Only the exact text "1" turns this on, so "true" or a missing value gives false.
            get { return "1".Equals(GetValue("SendProtocolEFInvalidationInNoPriceOffers")); }
        }

        /// <summary>
        /// Причина некорректной заявки по умолчанию
        /// </summary>
        public static int DefaultApplicationRejectReason
        {
            get
            {
                try
                {
                    // A null value becomes "0". Non-numeric or overflowing text throws inside
                    // Convert.ToInt32 and is caught, so the result is 0.
                    return Convert.ToInt32(GetValue("DefaultApplicationRejectReason") ?? "0");
                }
                catch
                {
                    return 0;
                }
            }
        }

        public static bool FindCertificateOnLocalMachine
        {
            // This is the reverse of the "1" flags: it is on unless the value is exactly "0", and
            // a missing value gives true.
            get { return !"0".Equals(GetValue("FindCertificateOnLocalMachine")); }
        }

        /// <summary>
        /// Не пронумерованные протоколы
        /// </summary>
        public static bool IsNotSequentiallyNumberedProtocolsOocExport
        {
            get
            {
                string s = GetValue("IsNotSequentiallyNumberedProtocolsOocExport");

                bool b;
                // This uses the same default-true rule as
                // FillAbandonedReasonTagInSingleRequestProtocol.
                return (string.IsNullOrEmpty(s) || !bool.TryParse(s, out b) || b);
            }
        }

        public static string IsWordLogPath
        {
            // The raw setting is returned without a fallback, so it can be null.
            get { return GetValue("IsWordLogPath"); }
        }

        public static bool IsWordSaveAtOnce
        {
            get
            {
                string s = GetValue("IsWordSaveAtOnce");

                bool b;
                // Missing, empty and unparseable values give true; only text that parses as false
                // turns this off.
                return (string.IsNullOrEmpty(s) || !bool.TryParse(s, out b) || b);
            }
        }

        public static bool PerformanceCountersEnabled
        {
            get { return "1".Equals(GetValue("PerformanceCountersEnabled")); }
        }

        public static int PasswordCheckNumber
        {
            get
            {
                string s = GetValue("PasswordCheckNumber");
                // The default is 10. Unlike DefaultApplicationRejectReason, non-numeric text is
                // not caught, so int.Parse throws FormatException.
                return string.IsNullOrEmpty(s) ? 10 : int.Parse(s);
            }
        }

        public static PasswordStrength PasswordStrengthLevel
        {
            get
            {
                string s = GetValue("PasswordStrengthLevel");

                if (string.IsNullOrEmpty(s))
                    return PasswordStrength.Strong;
                else
                    return (PasswordStrength)Enum.Parse(typeof(PasswordStrength), s);
            }
        }

        public static string TransactionServiceUrl
        {
            // The key has a plural "Transactions" that differs from the property name, and a null
            // value becomes an empty string.
            get { return GetValue("TransactionsServiceUrl") ?? ""; }
        }

        public static string ReductionsSchedulerServiceUrl
        {
            get { return GetValue("ReductionsSchedulerServiceUrl") ?? ""; }
        }

        public static string ExportServiceUrl
        {
            get { return GetValue("ExportServiceUrl") ?? ""; }
        }

        public static bool FcsProtocolDeviationExportEnabled
        {
            get { return "1".Equals(GetValue("FcsProtocolDeviationExportEnabled")); }
        }

        public static class ConsoleNameSubstring
        {
            public const string Administrator = "ZENTANO.Administration=";
            public const string Operator = "ZENTANO.Operator=";
            public const string Customer = "ZENTANO.Customers=";
            public const string Participant = "ZENTANO.Participant=";
        }
    }
}
