using System.Configuration;

namespace Order.Common
{
	/// <summary>
	/// Settings of the participant logon read from the application's configuration.
	/// </summary>
	public static class ConfigBase
	{
		/// <summary>
		/// Whether a certificate past its expiration date is refused at logon (appSettings
		/// "CheckDigitCertExpireDate"; on when not set).
		/// </summary>
		public static bool CheckDigitCertExpireDate
		{
			get
			{
				bool value;
				return !bool.TryParse(ConfigurationManager.AppSettings["CheckDigitCertExpireDate"], out value) || value;
			}
		}
	}
}
