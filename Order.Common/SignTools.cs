/*
 * Resolves and remembers the signing certificate and builds or checks certificate-based web
 * authentication strings. The chosen certificate is kept per request in HttpContext.Items under
 * "cur_cert", or in one static field outside a web request. In a web request its thumbprint is
 * also kept in a client cookie so later requests can restore it. Certificate listing goes through
 * Current, is retried without the proxy on one specific error, and is then filtered by extended
 * key usage, the "Platform" app setting and expiry. The auth-string parser expects base64 of two
 * CRLF-separated lines: a base64 thumbprint and a detached CMS signature over that thumbprint's
 * text.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using CSP_Proxy;
using System.Net;
using ManagedOpenSsl.Core;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ORM.Engine;
using System.Web;
using Iit.Util;
using System.Xml.Linq;
using SignTools_Common;
using CryptoServiceBase;
using System.Security.Principal;
using ASN1Verificator;
using System.Data;
using ICLCrypt.Interop;
using Microsoft.Office.Interop.Word;
using Microsoft.VisualBasic;
using ONLINECONTROLLib;

using RTS.Web.Utils.Common;
using Services.Common.TimeStampService;
using Services.Common;
using SecurityClient.TDBSecurityClient;
using BaseTrade.Public.CommonServices.Utils;

namespace Order.Common
{
	/// <summary>
	/// Предоставляет доступ к средствам подписания
	/// </summary>
	public partial class SignTools
	{
		#region Типы данных
		/// <summary>
		/// Задает описание обработчика,
		/// возвращающего подпись данных в "сыром" виде
		/// </summary>
		/// <remarks>
		/// Аргументы метода:
		/// 1) Данные, которые нужно подписать
		/// 2) Сертификат, которым нужно подписать данные
		/// </remarks>
		public delegate byte[] CADES_Raw_SignHandle(byte[] signedData, X509Certificate2 certificate);
		#endregion

		#region Поля
		/// <summary>
		/// Static and shared by every caller; GetCertificates nulls it for its retry and puts it
		/// back after a successful retry.
		/// </summary>
		public static System.Net.WebProxy ProxySettings { get; set; }

		#region Предопределённые сертификаты для доступа к веб-приложениям
		/// <summary>
		/// Не предполагает никаких обработок, указатели на метод обязаны быть переданы во внешним образом
		/// </summary>
		public static CADES_Raw_SignHandle CADES_Raw_Sign = null;
		#endregion

		public static bool DisableActionSign = false;
		public static bool DisableTimeStamp = true;

		/// <summary>
		/// Backing store used only when there is no HttpContext, so outside a web request one
		/// certificate is shared process-wide.
		/// </summary>
		private static X509Certificate2 _applicationCertificate = null;

		/// <summary>
		/// Сертификат, выбранный в этом запросе веб-приложения (каждому пользователю свой), вне веб-приложения - общий
		/// </summary>
		private static X509Certificate2 _CurrentCertificate
		{
			// Items lives for a single request, so in a web request this is null at the start of
			// each request until GetCurrentCertificate restores it from the cookie.
			get { return HttpContext.Current != null ? (X509Certificate2)HttpContext.Current.Items["cur_cert"] : _applicationCertificate; }
			set
			{
				// Writes to the same place the getter reads from, so get and set agree in and out
				// of a web request.
				if (HttpContext.Current != null)
					HttpContext.Current.Items["cur_cert"] = value;
				else
					_applicationCertificate = value;
			}
		}
		/// <summary>
		/// Current returns this instance, so listing, CanSign and signing in this class all go
		/// through it.
		/// </summary>
		private static ICL_SignTools _icl_SignTools = new ICL_SignTools();
		private static CMS_SignTools _cms_SignTools = new CMS_SignTools();

		#endregion

		#region Методы одалживания оболочки WebService-а подписания
		/// <summary>
		/// Устанавливает параметры прокси-сервера для проекта
		/// </summary>
		/// <param name="address">Адрес прокси-сервера</param>
		/// <param name="port">Порт прокси-сервера</param>
		/// <param name="userName">Имя пользователя</param>
		/// <param name="password">Пароль</param>
		public static void SetProxy(string address, short port, string userName, string password)
		{
			// Replaces any earlier proxy wholesale; the credentials travel with the proxy object.
			ProxySettings = new System.Net.WebProxy(address, port) { Credentials = new NetworkCredential(userName, password) };
		}
		#endregion

		#region Методы для работы с аутентификацией по сертификату

		#region Методы для работы с системой в целом
		/// <summary>
		/// Возвращает текущий сертификат
		/// </summary>
		public static X509Certificate2 GetCurrentCertificate()
		{
			// Resolution order: the value already stored, then the cookie thumbprint, then the
			// first listed certificate. Returns null when the list is empty.
			if (_CurrentCertificate == null)
			{
				if (HttpContext.Current != null)
				{
					// Пробуем считать сохранённый на клиенте сертификат
					if (HttpContext.Current.Request.Cookies["cur_cert"] != null)
					{
						// The "thumbprint" subkey is the one SelectCertificate writes.
						string certHash = HttpContext.Current.Request.Cookies["cur_cert"]["thumbprint"];
						if (!string.IsNullOrEmpty(certHash))
						{
							// The match is made only against the filtered list, so an expired or
							// platform-excluded certificate named in the cookie is not restored.
							// The thumbprint comparison is exact and case-sensitive.
							foreach (X509Certificate2 cert in GetCertificates())
							{
								if (cert.Thumbprint == certHash)
								{
									// Assigned directly rather than through SelectCertificate,
									// because the cookie already holds this thumbprint.
									_CurrentCertificate = cert;
									break;
								}
							}
						}
					}
				}
				// Если сертификат не считан - выставляем любой имеющийся
				if (_CurrentCertificate == null)
				{
					// Lists again. SelectCertificate also writes the cookie in a web request.
					X509Certificate2[] availableCertificates = GetCertificates();
					if (availableCertificates.Length > 0)
						SelectCertificate(availableCertificates[0]);
				}
			}
			return _CurrentCertificate;
		}

		/// <summary>
		/// Проверяет возможность подписи
		/// </summary>
		public static bool CanSign
		{
			get { return Current.CanSign; }
		}

		/// <summary>
		/// Выводит список доступных сертификатов
		/// </summary>
		public static X509Certificate2[] GetCertificates()
		{
			List<X509Certificate2> certList;
			bool proxyChanged = false;
			System.Net.WebProxy proxySettings = null;
			try
			{
				// First attempt uses whatever proxy is currently set.
				certList = Current.GetCertificates();
			}
			catch (System.Security.Cryptography.CryptographicException ex)
			{
				// Only this message triggers a retry with the proxy removed; any other
				// CryptographicException is rethrown.
				if (ex.Message.Contains("Bad packet format"))
				{
					//let's try workaround
					proxyChanged = true;
					proxySettings = ProxySettings;
					ProxySettings = null;
					certList = Current.GetCertificates();
				}
				else
					throw;
			}

			// The saved proxy is restored only after the retry succeeds.
			if (proxyChanged)
				ProxySettings = proxySettings;

			try
			{
				// A missing setting becomes "", which matches no case below, so only the expiry
				// and CanSign checks apply.
				string platformValue = (System.Web.Configuration.WebConfigurationManager.AppSettings["Platform"] ?? "").ToUpper();

				// Iterates over a copy because certList.Remove runs inside the loop.
				foreach (X509Certificate2 cert in certList.ToArray())
				{
					X509Extension tmpXE = cert.Extensions["2.5.29.37"];
					if (tmpXE == null)
						continue;
					// Format(false) returns the usages as text. A trailing comma is cut together
					// with the character before it by dropping the last two characters.
					string strOid = tmpXE.Format(false).Trim();
					if (strOid[strOid.Length - 1] == ',')
					{
						strOid = strOid.Remove(strOid.Length - 2);
					}
					bool boolUnSuitable = false;
					switch (platformValue)
					{
						// Example: a certificate carrying 1.2.643.100.112 but not 1.2.643.100.113
						// is unsuitable on EST. On RTS the same certificate is suitable, because
						// RTS rejects the reverse combination.
						case "EST": boolUnSuitable = (strOid.Contains("1.2.643.100.112") && !strOid.Contains("1.2.643.100.113")); break;
						case "RTS": boolUnSuitable = (!strOid.Contains("1.2.643.100.112") && strOid.Contains("1.2.643.100.113")); break;
						// Same rule as EST, except that 1.2.643.100.4.5.1 also keeps the
						// certificate.
						case "BRIDGE": boolUnSuitable = (strOid.Contains("1.2.643.100.112") && !strOid.Contains("1.2.643.100.113") && !strOid.Contains("1.2.643.100.4.5.1")); break;
					}
					// NotAfter is compared with local time.
					if (cert.NotAfter < DateTime.Now)
						boolUnSuitable = true;
					if (!boolUnSuitable)
						RTLogging.LogEvent("SignTools: valid cert content: " + cert.Subject);
					// On GPB nothing is removed. Elsewhere, when CanSign is false, every
					// certificate that reached this point is removed.
					if ((boolUnSuitable || (!Current.CanSign)) && platformValue != "GPB")
					{
						certList.Remove(cert);
					}
				}
			}
			catch (Exception) { throw; }
			return certList.ToArray();
		}
		/// <summary>
		/// Выбирает сертификат для подписания
		/// </summary>
		/// <param name="certificate">Сертификат, валидность которого проверяем</param>
		public static void SelectCertificate(X509Certificate2 certificate)
		{
			// Stored before the cookie is written. In a web request certificate must not be null,
			// because its Thumbprint is read next.
			_CurrentCertificate = certificate;
			if (HttpContext.Current != null)
			{
				// Сохраняем сертификат в cookies на клиенте
				HttpContext.Current.Response.Cookies["cur_cert"]["thumbprint"] = certificate.Thumbprint;
				// Clears the "prompt" subkey each time a certificate is chosen.
				HttpContext.Current.Response.Cookies["cur_cert"]["prompt"] = null;
			}
		}

		public static X509Certificate2 FindCertificate(string thumbprint)
		{
			// Spaces are stripped from the requested thumbprint, so a spaced thumbprint still
			// matches. Only the filtered list is searched, and the method returns null when
			// nothing matches.
			return GetCertificates().Where(c => c.Thumbprint == thumbprint.Replace(" ", "")).FirstOrDefault();
		}
		#endregion
		#endregion

		#region Методы для работы с WSE
		/// <summary>
		/// Оборачивает подпись для использования в WS-Security ( WS-SecureConversation )
		/// </summary>
		/// <param name="signature">Подпись, требующая дополнительной обработки</param>
		/// <param name="signatureType">Тип подписи</param>
		public static byte[] WrapXml(byte[] signature, string signatureType)
		{
			// The signature type is inserted as given. A new GUID is generated per call, so
			// wrapping the same signature twice yields different bytes.
			StringBuilder result = new StringBuilder();
			result.Append("<ZR_WSE_Metadata xmlns=\"http://www.x509solutions.com/\"><Document Type=\"");
			result.Append(signatureType);
			result.Append("\" Name=\"Token://www.x509solutions.com/");
			result.Append(Guid.NewGuid().ToString());
			result.Append("#tempor_password\" Id=\"tempor_password\"><val>");
			result.Append(Convert.ToBase64String(signature));
			result.Append("</val></Document></ZR_WSE_Metadata>");
			return Encoding.UTF8.GetBytes(result.ToString());
		}
		/// <summary>
		/// Экспортирует файл с подписью из дампа, открытого в битовом виде
		/// </summary>
		/// <param name="dataAndSign">Дамп, открытый в битовом виде</param>
		/// <param name="xml">Строка, где будет лежать полученный экспортируемый XML</param>
		public static bool ExportAsXml(byte[] dataAndSign, out string xml)
		{
			// xml stays null whenever false is returned.
			xml = null;
			try
			{
				var cms = new System.Security.Cryptography.Pkcs.SignedCms();
				// Decode only parses the message and does not verify the signature.
				cms.Decode(dataAndSign);
				var document = new XmlDocument();
				// A detached message has empty content, which fails to load as XML and so returns
				// false.
				document.Load(new System.IO.MemoryStream(cms.ContentInfo.Content));
				xml = document.OuterXml;
				return true;
			}
			catch (Exception ex) when (ex is System.Security.Cryptography.CryptographicException || ex is XmlException)
			{
				// Only CMS and XML errors are turned into false; other exceptions propagate.
				return false;
			}
		}

		#endregion

		/// <summary>
		/// точка доступа к текущему сервису подписания данных
		/// </summary>
		public static ISignTools Current
		{
			get
			{
				return  _icl_SignTools;
			}
		}

		#region Методы, выстроенные для замены прямой аутентификации

		/// <summary>
		/// Получает строку-маркер, соответствующую текущему сертификату
		/// </summary>
		public static string GetWebAuthParams()
		{
			// Throws when neither the cookie nor the certificate list yields a certificate.
			X509Certificate2 tmpSelectedCert = GetCurrentCertificate();
			if (tmpSelectedCert == null)
				throw new InvalidOperationException("Нет доступного сертификата для подписания. Возможно, вам стоит проверить срок действия и привязку сертификата к SID пользователя в базе данных");
			return GetWebAuthParams(tmpSelectedCert);
		}
		/// <summary>
		/// Получает строку-маркер, соответствующую текущему сертификату
		/// </summary>
		public static string GetWebAuthParamsEx()
		{
			return GetWebAuthParams();
		}

		public static string GetWebAuthParamsTempPassword()
		{
			// No null check is made: with no certificate available, reading Thumbprint below
			// throws.
			X509Certificate2 tempCert = GetCurrentCertificate();
			XmlDocument xmlDoc = new XmlDocument();

			// The signed data is the hex thumbprint text in code page 1251.
			byte[] dataToSign = Encoding.GetEncoding(1251).GetBytes(tempCert.Thumbprint);

			byte[] Signed = Current.CAdES_BES_Sign(dataToSign, true);

			XmlElement certIdentity = xmlDoc.CreateElement("CertificateIdentity");
			byte[] accountName = Encoding.GetEncoding(1251).GetBytes(tempCert.Thumbprint);
			string certHolderName = Convert.ToBase64String(accountName);
			certIdentity.InnerText = certHolderName;

			// Only a hash of the signature is transmitted, not the signature itself.
			byte[] hashedPassword = Signed.CalculateMD5Hash();

			XmlElement authValue = xmlDoc.CreateElement("Signature");
			authValue.InnerText = Convert.ToBase64String(hashedPassword);

			// The XmlDocument elements only hold the strings and are never added to a document.
			// Result: base64 of "CertificateIdentity: <b64>\r\nSignature: <b64>" in code page
			// 1251.
			string compiled = "CertificateIdentity: " + certIdentity.InnerText + "\r\n" + "Signature: " + authValue.InnerText;
			byte[] bytes = Encoding.GetEncoding(1251).GetBytes(compiled);
			return Convert.ToBase64String(bytes);
		}

		/// <summary>
		/// Метод для получения идентификатора сертификата и токена, соответствующего
		/// идентификации хозяина сертификата
		/// </summary>
		public static bool CheckWebAuthParams()
		{
			// Header and HTTP errors from the parser propagate as exceptions rather than giving
			// false.
			IPrincipal tmpPrincipal = SignTools.GetIPrincipalFromWebAuthParams();
			return tmpPrincipal != null;
		}

		#region Методы для получения информации о пользователе
		public static IPrincipal GetIPrincipalFromWebAuthParams()
		{
			if (HttpContext.Current == null)
				throw new InvalidOperationException("Метод работает только в клиенте");
			HttpRequest tmpRequest = HttpContext.Current.Request;
			// The certificate-id and auth-type headers must be present and non-empty. The token
			// header is checked separately below.
			if (tmpRequest.Headers[SecurityClient.BaseSecurityClient.Client.AUTH_CERT_HEADER] == null
				|| tmpRequest.Headers[SecurityClient.BaseSecurityClient.Client.AUTH_TYPE_HEADER] == null
				|| tmpRequest.Headers[SecurityClient.BaseSecurityClient.Client.AUTH_CERT_HEADER].Length == 0
				|| tmpRequest.Headers[SecurityClient.BaseSecurityClient.Client.AUTH_TYPE_HEADER].Length == 0)
				throw new InvalidOperationException("Ошибка авторизации: одно или более заголовков пусты");

			int tmpDigitCertificateId;
			// A non-integer certificate id becomes HTTP 400.
			if (!int.TryParse(tmpRequest.Headers[SecurityClient.BaseSecurityClient.Client.AUTH_CERT_HEADER], out tmpDigitCertificateId))
			{
				throw new System.Web.HttpException(400, "<Error>Ошибка в параметрах сертификата</Error>");
			}

			string token = tmpRequest.Headers[SecurityClient.BaseSecurityClient.Client.AUTH_TOKEN_HEADER];
			string authType = tmpRequest.Headers[SecurityClient.BaseSecurityClient.Client.AUTH_TYPE_HEADER];

			if (string.IsNullOrEmpty(token))
				throw new InvalidOperationException("Ошибка авторизации: токен пуст");
			return GetIPrincipalFromWebAuthParams(tmpDigitCertificateId, token, authType);
		}
		/// <summary>
		/// Владелец сертификата (участник или пользователь), если строка-маркер GetWebAuthParams
		/// подписана этим сертификатом и называет его отпечаток; иначе null.
		/// </summary>
		public static IPrincipal GetIPrincipalFromWebAuthParams(int digitCertificateId, string signature, string authType)
		{
			// A certificate record that is unknown or has no raw data yields null.
			DigitCertificate certificate = GlobalProcessor.CommonProcessor.GetDigitCertificate(digitCertificateId);
			if (certificate == null || certificate.RawData == null)
				return null;
			try
			{
				// The text must split on CRLF into exactly two lines with these prefixes. Example:
				// a trailing CRLF produces three lines and the method returns null.
				string[] lines = Encoding.GetEncoding(1251).GetString(Convert.FromBase64String(signature)).Split(new[] { "\r\n" }, StringSplitOptions.None);
				if (lines.Length != 2 || !lines[0].StartsWith("CertificateIdentity: ") || !lines[1].StartsWith("Signature: "))
					return null;
				byte[] thumbprint = Convert.FromBase64String(lines[0].Substring("CertificateIdentity: ".Length));
				// The decoded thumbprint must equal the stored one, ignoring case.
				if (!string.Equals(Encoding.GetEncoding(1251).GetString(thumbprint), certificate.Thumbprint, StringComparison.OrdinalIgnoreCase))
					return null;
				// Detached mode (true), so the signature must cover exactly these thumbprint
				// bytes.
				var cms = new System.Security.Cryptography.Pkcs.SignedCms(new System.Security.Cryptography.Pkcs.ContentInfo(thumbprint), true);
				cms.Decode(Convert.FromBase64String(lines[1].Substring("Signature: ".Length)));
				// With true, only the signature is verified; the certificate chain is not built.
				cms.CheckSignature(true);
				// Exactly one signer is accepted, and its certificate must equal the stored one
				// byte for byte.
				if (cms.SignerInfos.Count != 1 || !cms.SignerInfos[0].Certificate.RawData.SequenceEqual(certificate.RawData))
					return null;
			}
			catch (FormatException)
			{
				// Bad base64 yields null rather than an exception.
				return null;
			}
			catch (System.Security.Cryptography.CryptographicException)
			{
				return null;
			}
			// A Participant owner takes precedence over a User owner. Returns null if neither
			// exists.
			return (IPrincipal)certificate.LoadOwner<Participant>() ?? certificate.LoadOwner<User>();
		}
		#endregion
		#endregion
	}
}
