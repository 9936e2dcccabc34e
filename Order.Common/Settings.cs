using System;
using System.Configuration;
using System.Globalization;

namespace Order.Common
{
	/// <summary>
	/// The platform settings the accounts and requests read: the operator's participants and the advance time of
	/// contract termination, from the application settings (appSettings) under the same names.
	/// </summary>
	public static class Settings
	{
		/// <summary>ID of the operator participant, who receives the payments for services.</summary>
		public static int OPERATOR_ID { get { return IntSetting("OPERATOR_ID"); } }

		/// <summary>OldID of the operator's participant for free funds.</summary>
		public static string OPERATOR_FREE { get { return StringSetting("OPERATOR_FREE"); } }

		/// <summary>OldID of the operator's commission account participant.</summary>
		public static string Account_Com_Op { get { return StringSetting("Account_Com_Op"); } }

		/// <summary>OldID of the operator's credit participant.</summary>
		public static string OPERATOR_ID_CR { get { return StringSetting("OPERATOR_ID_CR"); } }

		/// <summary>The part of OldID that marks the operator's bank participants.</summary>
		public static string OPERATOR_ID_BANK { get { return StringSetting("OPERATOR_ID_BANK"); } }

		/// <summary>Seconds the customer has to cancel a contract termination request.</summary>
		public static double ContractTerminationAdvanceTime
		{
			get { return double.Parse(StringSetting("ContractTerminationAdvanceTime"), CultureInfo.InvariantCulture); }
		}

		private static string StringSetting(string name)
		{
			var value = ConfigurationManager.AppSettings[name];
			if (value == null)
				throw new ConfigurationErrorsException("appSettings has no '" + name + "'");
			return value;
		}

		private static int IntSetting(string name)
		{
			return int.Parse(StringSetting(name), CultureInfo.InvariantCulture);
		}
	}

	/// <summary>IDs of the platform's own participants.</summary>
	public static class ParticipantID
	{
		/// <summary>The credit operator's participant (appSettings "PrometheusCREDIT").</summary>
		public static int PrometheusCREDIT
		{
			get { return int.Parse(ConfigurationManager.AppSettings["PrometheusCREDIT"] ?? throw new ConfigurationErrorsException("appSettings has no 'PrometheusCREDIT'"), CultureInfo.InvariantCulture); }
		}
	}

	/// <summary>The origins of participants that came from partner platforms: the OldID such participants carry.</summary>
	public static class EtpOrigins
	{
		public const string Крит = "ЭлКрит";
		public const string Прим = "ЭлПрим";
		public const string ТНВЭ = "ЭлТНВЭ";
		public const string Нор = "ЭлНор";
		public const string P2B = "ЭлP2B";
	}

	/// <summary>The platform's clock (the database time of the trading system).</summary>
	public class FIEDB
	{
		public static FIEDB Instance { get; } = new FIEDB();

		public DateTime CurrentTime { get { return DateTime.Now; } }
	}
}
