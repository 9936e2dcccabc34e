/*
 * Records user logon-related events (successful and denied console logons, exits, privileged
 * actions, request searches, operator account changes and certificate revocations) by handing each
 * call to GeneralDB. Role-specific wrappers choose a LogonHistoryType constant and an application
 * label, then forward to a general method that takes the type name explicitly. Every void method
 * builds its own GeneralDB instance per call, so the calls share no state. OnLogonByParticipantApi
 * instead calls a static GeneralDB method and returns the resulting LogonHistory. The instance
 * properties describe one stored history record.
 */
using System;
using ORM.Engine;
using Order.Common.Config;
using System.Security.Cryptography.X509Certificates;

namespace Order.Common
{
    /// <summary>
    /// Класс для фиксации в БД времени входа пользователей в клиентское приложение
    /// </summary>
	[Serializable]
	public partial class LogonHistory : BaseObject
	{
        /// <summary>
        /// Administrator, operator and customer wrappers always pass an empty string as the
        /// application, unlike the participant wrappers.
        /// </summary>
        public static void OnLogonByConsole_Администратора(string comment, string clientHostAddress)
		{
			OnLogonByConsole(LogonHistoryType.OnLogonByConsole_Администратора, comment, clientHostAddress, "");
		}

		public static void OnLogonByConsole_Оператора(string comment, string clientHostAddress)
		{
            OnLogonByConsole(LogonHistoryType.OnLogonByConsole_Оператора, comment, clientHostAddress, "");
		}

        public static void OnLogonByConsole_Заказчика(string comment, string clientHostAddress)
        {
            OnLogonByConsole(LogonHistoryType.OnLogonByConsole_Заказчика, comment, clientHostAddress, "");
        }

        /// <summary>
        /// When web is true the application is "Web"; when false it is null rather than the empty
        /// string the other roles use.
        /// </summary>
        public static void OnLogonByConsole_Участника(string comment, string clientHostAddress, bool web)
        {
            OnLogonByConsole(LogonHistoryType.OnLogonByConsole_Участника, comment, clientHostAddress, web ? "Web" : null);
        }

        /// <summary>
        /// Shared target of the logon wrappers; callers may pass any type name here, not only the
        /// role constants.
        /// </summary>
        public static void OnLogonByConsole(string type_name, string comment, string clientHostAddress, string appliction)
        {
            GeneralDB generalDB = new GeneralDB();
            generalDB.OnLogonByConsole(type_name, comment, clientHostAddress, appliction);
        }

        /// <summary>
        /// Unlike the other methods, this one returns a record and uses a static GeneralDB call
        /// with no instance. Because isSuccessful defaults to true and comment to null, a caller
        /// logging a rejected API logon must pass false explicitly.
        /// </summary>
        public static LogonHistory OnLogonByParticipantApi(ParticipantDigitCertificate participantDigitCertificate, X509Certificate2 certificate, string clientHostAddress, string comment = null, bool isSuccessful = true)
        {
            return GeneralDB.OnLogonByParticipantApi(participantDigitCertificate, certificate, clientHostAddress, comment, isSuccessful);
        }

		/// <summary>
		/// Denial wrappers exist for operator, customer and participant only; there is no
		/// administrator variant in this class.
		/// </summary>
		public static void OnDenyLogonByConsole_Оператора(string comment, string clientHostAddress)
		{
			OnDenyLogonByConsole(LogonHistoryType.OnDenyLogonByConsole_Оператора, comment, clientHostAddress, "");
		}

        public static void OnDenyLogonByConsole_Заказчика(string comment, string clientHostAddress)
        {
            OnDenyLogonByConsole(LogonHistoryType.OnDenyLogonByConsole_Заказчика, comment, clientHostAddress, "");
        }

        /// <summary>
        /// Uses the same web mapping as the participant logon: "Web" when true, null when false.
        /// </summary>
        public static void OnDenyLogonByConsole_Участника(string comment, string clientHostAddress, bool web)
        {
            OnDenyLogonByConsole(LogonHistoryType.OnDenyLogonByConsole_Участника, comment, clientHostAddress, web ? "Web" : null);
        }

        /// <summary>
        /// Mirrors OnLogonByConsole, but records through GeneralDB.OnDenyLogonByConsole.
        /// </summary>
        public static void OnDenyLogonByConsole(string type_name, string comment, string clientHostAddress, string appliction)
        {
            GeneralDB generalDB = new GeneralDB();
            generalDB.OnDenyLogonByConsole(type_name, comment, clientHostAddress, appliction);
        }

        /// <summary>
        /// Takes no user, host or comment, so the exit record carries only what GeneralDB supplies
        /// itself.
        /// </summary>
        public static void OnExitFromConsole()
        {
            GeneralDB generalDB = new GeneralDB();
            generalDB.OnExitFromConsole();
        }

        public static void OnGodAction(string type_name)
        {
            GeneralDB generalDB = new GeneralDB();
            generalDB.OnGodAction(type_name);
        }

        /// <summary>
        /// Same as the single-argument overload, but also forwards a comment.
        /// </summary>
        public static void OnGodAction(string type_name, string comment)
        {
            GeneralDB generalDB = new GeneralDB();
            generalDB.OnGodAction(type_name, comment);
        }

        public static void On_Поиск_по_заявкам(string type_name)
        {
            GeneralDB generalDB = new GeneralDB();
            generalDB.On_Поиск_по_заявкам(type_name);
        }

        /// <summary>
        /// Same as the single-argument overload, but also forwards a comment.
        /// </summary>
        public static void On_Поиск_по_заявкам(string type_name, string comment)
        {
            GeneralDB generalDB = new GeneralDB();
            generalDB.On_Поиск_по_заявкам(type_name, comment);
        }

        public static void On_Изменения_учетной_записи_оператора(string type_name)
        {
            GeneralDB generalDB = new GeneralDB();
            generalDB.On_Изменения_учетной_записи_оператора(type_name);
        }


        /// <summary>
        /// Same as the single-argument overload, but also forwards a comment.
        /// </summary>
        public static void On_Изменения_учетной_записи_оператора(string type_name, string comment)
        {
            GeneralDB generalDB = new GeneralDB();
            generalDB.On_Изменения_учетной_записи_оператора(type_name, comment);
        }

        /// <summary>
        /// Fixes the type to the participant revocation constant and maps web to "Web" or null
        /// before forwarding.
        /// </summary>
        public static void OnParticipantCertificateRevoked(ParticipantDigitCertificate digitCertificate, string comment,
                                                            string clientHostAddress, bool web)
        {
            GeneralDB generalDB = new GeneralDB();
            generalDB.OnCertificateRevoked(LogonHistoryType.OnCertificateRevoked_Участника, digitCertificate, comment, 
                                           clientHostAddress, web ? "Web" : null);
        }

        /// <summary>
        /// The parameter order differs from the GeneralDB call: typeName is third here but first
        /// when forwarded, so keep that in mind when adding arguments.
        /// </summary>
        public static void OnCertificateRevoked(DigitCertificate digitCertificate, string comment, string typeName,
                                                string clientHostAddress, string appliction)
        {
            GeneralDB generalDB = new GeneralDB();
            generalDB.OnCertificateRevoked(typeName, digitCertificate, comment, clientHostAddress, appliction);
        }
        #region Свойства

		/// <summary>
		/// Each access calls LogonHistory_AllBaseAttributes again; nothing is cached in this
		/// property.
		/// </summary>
		public static PathsCollection AllBaseAttributes
		{
			get { return LogonHistory_AllBaseAttributes(); }
		}

		/// <summary>
		/// Идентификатор записи в LBD
		/// </summary>
        public int ID { get; set; }

		/// <summary>
		/// Тип объекта
		/// </summary>
		public LogonHistoryType TypeGroup { get; set; }

		/// <summary>
		/// Тип входа в ГАС Торги
		/// </summary>
        public string Type { get; set; }

		/// <summary>
		/// Дата и время входа
		/// </summary>
        public DateTime Date { get; set; }

		/// <summary>
		/// Результат попытки входа (пользователь допущен/не допущен)
		/// </summary>
        public bool Allow { get; set; }

		/// <summary>
		/// Описание ЭЦП зарегистрированного пользователя
		/// </summary>
        public DigitCertificate DigitCertificate { get; set; }

		/// <summary>
		/// Комментарии - 
		/// 1) для зарегистрированного пользователя: reason;
		/// 2) для не зарегистрированного пользователя (например, с неверным паролем...): ошибка
		/// </summary>
        public string Comment { get; set; }

	    /// <summary>
	    /// Адрес компьютера на котором производился вход в ГАС Торги
	    ///</summary>
        public string ClientHostAddress { get; set; }

        public string Application { get; set; }
		#endregion

	}
}
