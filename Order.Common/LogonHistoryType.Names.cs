namespace Order.Common
{
	/// <summary>
	/// The names of the logon events, written as the Type of a LogonHistory record; the record's
	/// TypeGroup is one of the stored LogonHistoryType rows.
	/// </summary>
	public partial class LogonHistoryType
	{
		public const string OnLogonByConsole_Администратора = "Вход администратора";
		public const string OnLogonByConsole_Оператора = "Вход оператора";
		public const string OnLogonByConsole_Заказчика = "Вход заказчика";
		public const string OnLogonByConsole_Участника = "Вход участника";
		public const string OnDenyLogonByConsole_Оператора = "Отказ во входе оператору";
		public const string OnDenyLogonByConsole_Заказчика = "Отказ во входе заказчику";
		public const string OnDenyLogonByConsole_Участника = "Отказ во входе участнику";
		public const string OnCertificateRevoked_Участника = "Сертификат участника отозван";
	}
}
