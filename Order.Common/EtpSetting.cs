using System.Configuration;

namespace Order.Common
{
	/// <summary>
	/// The settings of the platform this application runs for, read from the application's
	/// configuration (appSettings "EtpSetting.SiteName", "EtpSetting.SiteHref", "EtpSetting.ManualUrl").
	/// A setting that is not configured reads as null.
	/// </summary>
	public static class EtpSetting
	{
		public static string SiteName => ConfigurationManager.AppSettings["EtpSetting.SiteName"];

		public static string SiteHref => ConfigurationManager.AppSettings["EtpSetting.SiteHref"];

		public static string ManualUrl => ConfigurationManager.AppSettings["EtpSetting.ManualUrl"];
	}
}
