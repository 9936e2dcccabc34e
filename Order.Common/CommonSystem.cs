using System.Configuration;

namespace Order.Common
{
    /// <summary>
    /// Общие настройки системы: the application's settings (appSettings of the configuration file).
    /// </summary>
    public static class CommonSystem
    {
        public static class Config
        {
            /// <summary>Настройки приложения.</summary>
            public static AppSettingsReader App { get; } = new AppSettingsReader();
        }

        /// <summary>Reads the application's settings by key.</summary>
        public class AppSettingsReader
        {
            /// <summary>The setting, or null when it is not set.</summary>
            public string Get(string key)
            {
                return ConfigurationManager.AppSettings[key];
            }

            /// <summary>The setting, or the given default when it is not set.</summary>
            public string Get(string key, string defaultValue)
            {
                return ConfigurationManager.AppSettings[key] ?? defaultValue;
            }
        }
    }
}
