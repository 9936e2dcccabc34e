/*
 * Records logon-related events as LogonHistory rows. Each public method picks the event group and
 * the Allow flag for its case, then hands the rest to the private Write. Write fills in one
 * record, stamps it with the local time, saves it and returns it. Only the participant API entry
 * is static and hands the record back; the instance methods discard it.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace Order.Common
{
	/// <summary>
	/// Writes the logon history: each call stores one LogonHistory record of the event, dated now.
	/// </summary>
	public class GeneralDB
	{
		public void OnLogonByConsole(string type_name, string comment, string clientHostAddress, string appliction)
		{
			Write(LogonHistoryType.Вход, type_name, true, comment, clientHostAddress, appliction, null);
		}

		public void OnDenyLogonByConsole(string type_name, string comment, string clientHostAddress, string appliction)
		{
			// A refused console logon is stored under the attempt group with Allow false, the same
			// way a revoked certificate is.
			Write(LogonHistoryType.Попытка_входа, type_name, false, comment, clientHostAddress, appliction, null);
		}

		public void OnExitFromConsole()
		{
			// An exit carries a fixed type name and no comment, address or application.
			Write(LogonHistoryType.Выход, "OnExitFromConsole", true, null, null, null, null);
		}

		public void OnGodAction(string type_name)
		{
			// The one-argument overloads only add a null comment and defer to the two-argument
			// ones.
			OnGodAction(type_name, null);
		}

		public void OnGodAction(string type_name, string comment)
		{
			Write(LogonHistoryType.Суперпользователь, type_name, true, comment, null, null, null);
		}

		public void On_Поиск_по_заявкам(string type_name)
		{
			On_Поиск_по_заявкам(type_name, null);
		}

		public void On_Поиск_по_заявкам(string type_name, string comment)
		{
			Write(LogonHistoryType.Поиск_по_заявкам, type_name, true, comment, null, null, null);
		}

		public void On_Изменения_учетной_записи_оператора(string type_name)
		{
			On_Изменения_учетной_записи_оператора(type_name, null);
		}

		public void On_Изменения_учетной_записи_оператора(string type_name, string comment)
		{
			Write(LogonHistoryType.Изменения_учетной_записи_оператора, type_name, true, comment, null, null, null);
		}

		/// <summary>A logon refused because the certificate was revoked.</summary>
		public void OnCertificateRevoked(string type_name, DigitCertificate digitCertificate, string comment, string clientHostAddress, string appliction)
		{
			// Only this refusal and the API logon attach a certificate; the other console events
			// store none.
			Write(LogonHistoryType.Попытка_входа, type_name, false, comment, clientHostAddress, appliction, digitCertificate);
		}

		/// <summary>
		/// A participant's logon through the API: the stored certificate when it is known, else one
		/// built from the presented certificate.
		/// </summary>
		public static LogonHistory OnLogonByParticipantApi(ParticipantDigitCertificate participantDigitCertificate, X509Certificate2 certificate,
			string clientHostAddress, string comment, bool isSuccessful)
		{
			DigitCertificate digitCertificate = participantDigitCertificate;
			// The presented certificate is used only when no stored one is given; with neither,
			// the record has no certificate.
			if (digitCertificate == null && certificate != null)
				digitCertificate = new DigitCertificate(certificate);
			// A successful call goes to the logon group with Allow true, and a failed one to the
			// attempt group with Allow false; the application is always "Api".
			return Write(isSuccessful ? LogonHistoryType.Вход : LogonHistoryType.Попытка_входа, "OnLogonByParticipantApi",
				isSuccessful, comment, clientHostAddress, "Api", digitCertificate);
		}

		private static LogonHistory Write(LogonHistoryType group, string type_name, bool allow, string comment,
			string clientHostAddress, string application, DigitCertificate digitCertificate)
		{
			var history = new LogonHistory
			{
				TypeGroup = group,
				Type = type_name,
				Date = DateTime.Now,
				Allow = allow,
				Comment = comment,
				ClientHostAddress = clientHostAddress,
				Application = application,
				DigitCertificate = digitCertificate,
			};
			// The record is saved before it is returned, so callers get the stored record.
			history.Save();
			return history;
		}
	}
}
