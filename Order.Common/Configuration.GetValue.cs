using System;
using System.Web.Configuration;

namespace Order.Common
{
    public static partial class Configuration
    {
        /// <summary>
        /// Значение параметра из appSettings файла конфигурации; null, если параметра нет.
        /// </summary>
        private static string GetValue(string key)
        {
            return WebConfigurationManager.AppSettings[key];
        }
    }
}
