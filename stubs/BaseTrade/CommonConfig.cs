// Stands in for the platform's common configuration (BaseTrade.Contracts.Order.Common.CommonConfig): properties
// are read from the application settings by name.
using System.Configuration;

namespace BaseTrade.Contracts.Order.Common
{
	public class CommonConfig
	{
		public const string PROPERTY_RECALC_ELECTRONIC_SIGNATURE_EXTERNAL_NAME = "RECALC_ELECTRONIC_SIGNATURE_EXTERNAL_NAME";

		public static readonly CommonConfig Instance = new CommonConfig();

		/// <summary>The setting's value; null when it is not set.</summary>
		public string this[string property]
		{
			get { return ConfigurationManager.AppSettings[property]; }
		}
	}
}
