using System;
using System.Web.Configuration;

namespace Order.Common
{
    public static partial class GlobalProcessor
    {
        /// <summary>
        /// Отпечаток сертификата из параметра appSettings с этим именем: без пробелов, в верхнем
        /// регистре; null, если параметр не задан.
        /// </summary>
        private static string GetCertificateThumbprint(string settingName)
        {
            string thumbprint = WebConfigurationManager.AppSettings[settingName];
            if (string.IsNullOrEmpty(thumbprint))
                return null;
            return thumbprint.Replace(" ", string.Empty).Replace("\u200e", string.Empty).ToUpperInvariant();
        }
    }
}
