using System.Configuration;

namespace Order.Common
{
    /// <summary>
    /// Reads the application's settings (appSettings of the configuration file).
    /// </summary>
    public static class AppConfigHelper
    {
        /// <summary>
        /// False, with a null value, when the key is not set.
        /// </summary>
        public static bool TryReadStringSetting(string key, out string value)
        {
            value = ConfigurationManager.AppSettings[key];
            return value != null;
        }
    }
}
