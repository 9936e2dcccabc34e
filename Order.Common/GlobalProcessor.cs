/*
 * Keeps per-session and process-wide state for the order application: the signed-in principal,
 * user, participant, customer and client type, certificate lookups, a server clock and temporary
 * upload files. Session values live in the Hashtable returned by PrincipalTable. That is the
 * ASP.NET session's table when an HTTP session exists, otherwise a table keyed by a GUID bound to
 * the current managed thread. CertificateSSLAuth fills that table with the principal, participant
 * and client type, and later reads such as CurrentParticipantDigitCertificate and ClientType
 * depend on it. Server-side lookups go through CommonProcessor, which returns
 * RemoteDefaultProcessor. ServerUtcDateTime derives server time from an anchor plus elapsed local
 * time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using ORM.Engine;
using System.Security.Principal;
using Order.Common.Authentication;
using Rts.Tender.RestApiService.Contracts.Clients;
using Rts.Tender.RestApiService.Models;
using SignatureValidationService.Types.Response;
using RestApiTypes = Rts.Tender.RestApiService.Models;
using ClientType = Order.Common.ClientType;

namespace Order.Common
{
    public static partial class GlobalProcessor
    {
        /// <summary>
        /// CommonProcessor hands out this field, so replacing it redirects every server call made
        /// here, including the customer lookup in the CurrentUser setter and the certificate and
        /// document-file calls.
        /// </summary>
        public static ICommonProcessor RemoteDefaultProcessor = new DefaultProcessor();
        public static IProcessor RemoteProcessor;

        static int ProcessorSessionCode = -1;

        static DateTime ProcessorReloadTime = DateTime.Now;

        /// <summary>
        /// Maps a managed thread id to that thread's session GUID. Both accessors of
        /// CurrentThreadGuid lock its SyncRoot, because a plain Hashtable is not safe for
        /// concurrent writers.
        /// </summary>
        public static Hashtable table_ThreadGuid = new Hashtable();

        static DateTime processorCertTime = DateTime.MinValue;

        public const double PRINCIPAL_RELOAD_TIMEOUT = 5*60;

        /// <summary>
        /// Outside ASP.NET, holds one credential Hashtable per session GUID from CurrentThreadGuid.
        /// PrincipalTable locks its SyncRoot while creating and fetching entries.
        /// </summary>
        static Hashtable principalTable = new Hashtable();

        static Hashtable ProcessorTable = new Hashtable();

        static DateTime serverSynchronizationTime = DateTime.MinValue;

        static Hashtable _participantCertCache = new Hashtable();

        /// <summary>
        /// Loaded once when the type initializes. ServerUtcDateTime replaces it each time it
        /// re-anchors the clock, so ServerLocalTimeString can change after a resync.
        /// </summary>
        private static TimeZoneInfo ServerTimeZoneInfo = new DefaultProcessor().GetServerMoscowTimeZoneInfo();
        /// <summary>
        /// The local UTC clock reading taken when timeStartSyncUp was last set; elapsed time is
        /// measured from here.
        /// </summary>
        private static DateTime lastServerTimeSyncUp;
        /// <summary>
        /// The server UTC time that corresponded to the lastServerTimeSyncUp reading; it is the
        /// anchor of ServerUtcDateTime.
        /// </summary>
        private static DateTime timeStartSyncUp;
        /// <summary>
        /// Returned as is by AccreditationUrls; the shown code leaves it null.
        /// </summary>
        static AccreditationUrls _accreditationSites = null;

        /// <summary>
        /// Признак включения ведения истории состояний аккредитации участников торгов
        /// </summary>
        /// <value>True - если история состояний аккредитации участников торгов включена</value>
        public static bool EnableRegistratorHistory
        {
            get
            {
                return true;
            }
        }

        public static ICommonProcessor CommonProcessor
        {
            get
            {
                return RemoteDefaultProcessor;
            }
        }

        /// <summary>
        /// Идентификатор сессии текущего потока: заданный для потока, иначе новый, который за потоком и остается.
        /// </summary>
        public static string CurrentThreadGuid
        {
            get
            {
                lock (table_ThreadGuid.SyncRoot)
                {
                    // A thread with no entry gets a fresh GUID stored under its id, so repeated
                    // reads on one thread return the same value until the setter replaces it.
                    var guid = (string)table_ThreadGuid[System.Threading.Thread.CurrentThread.ManagedThreadId];
                    if (guid == null)
                        table_ThreadGuid[System.Threading.Thread.CurrentThread.ManagedThreadId] = guid = Guid.NewGuid().ToString();
                    return guid;
                }
            }
            set
            {
                lock (table_ThreadGuid.SyncRoot)
                {
                    table_ThreadGuid[System.Threading.Thread.CurrentThread.ManagedThreadId] = value;
                }
            }
        }

        /// <summary>
        /// Учетные данные сессии: таблица ASP.NET-сессии, если она есть, иначе таблица сессии текущего потока (CurrentThreadGuid).
        /// </summary>
        public static Hashtable PrincipalTable
        {
            get
            {
                // The ASP.NET session takes precedence: with an HTTP session, all callers in that
                // session share one table regardless of which thread serves them.
                var session = System.Web.HttpContext.Current == null ? null : System.Web.HttpContext.Current.Session;
                if (session != null)
                {
                    var sessionTable = session["PrincipalTable"] as Hashtable;
                    // The session table is created lazily, so the getter never returns null in
                    // either branch.
                    if (sessionTable == null)
                        session["PrincipalTable"] = sessionTable = new Hashtable();
                    return sessionTable;
                }
                // Without a web session, the thread's GUID selects the table. Setting
                // CurrentThreadGuid to a known value lets another thread reuse an existing
                // session's credentials.
                var guid = CurrentThreadGuid;
                lock (principalTable.SyncRoot)
                {
                    var table = (Hashtable)principalTable[guid];
                    if (table == null)
                        principalTable[guid] = table = new Hashtable();
                    return table;
                }
            }
        }

        /// <summary>
        /// Учетная информация текущей сессии. В зависимости от сконфигурированной настройки в config-файле
        /// используется различный способ хранения (по-умолчанию в текущем контексте выполнения).         
        /// </summary>
        public static IPrincipal CurrentPrincipal
        {
            get
            {
                if (PrincipalTable == null) return null;
                return (IPrincipal)PrincipalTable["Principal"];
            }
            set
            {
                if (PrincipalTable == null) return;
                PrincipalTable["Principal"] = value;
                // The reload time is stamped on every assignment, including assigning null;
                // CurrentPrincipalSecondsFromReload measures from this stamp.
                PrincipalTable["PrincipalReloadTime"] = DateTime.Now;
            }
        }

        /// <summary>
        /// Количество секунд с момента перезагрузки учетных данных пользователя
        /// В случае если значение не определено возвращает ноль.
        /// </summary>
        public static double CurrentPrincipalSecondsFromReload
        {
            get
            {
                if (PrincipalTable == null || PrincipalTable["PrincipalReloadTime"] == null)
                {
                    return 0;
                }
                // Example: a principal assigned 90 seconds ago gives 90.0. Before any assignment
                // there is no stamp, and the result is 0, not an age.
                return (DateTime.Now - (DateTime)PrincipalTable["PrincipalReloadTime"]).TotalSeconds;
            }
        }

        private static string LocalAdminCertificateThumbprint
        {
            get { return GetCertificateThumbprint(
                CommonConstants.LocalAdminCertificateThumbprint); }
        }

        private static string LocalCustomerCertificateThumbprint
        {
            get { return GetCertificateThumbprint(
                CommonConstants.LocalCustomerCertificateThumbprint); }
        }

        private static string LocalParticipantCertificateThumbprint
        {
            get { return GetCertificateThumbprint(
                CommonConstants.LocalParticipantCertificateThumbprint); }
        }
        
        /// <summary>
        /// Участник (Данные участника текущей сессии)
        /// </summary>
        public static Participant CurrentParticipant
        {
            get
            {
                if (PrincipalTable == null)
                {
                    return null;
                }
                return (Participant)PrincipalTable["Participant"];
            }
            set
            {
                // A null value is ignored rather than stored, so this setter cannot clear a
                // participant already in the table.
                if (PrincipalTable == null || value == null)
                {
                    return;
                }
                PrincipalTable["Participant"] = value;
            }
        }

        /// <summary>
        /// Заказчик (Данные заказчика текущей сессии)
        /// </summary>
        public static Customer CurrentCustomer
        {
            get
            {
                if (PrincipalTable == null)
                {
                    return null;
                }
                return (Customer)PrincipalTable["Customer"];
            }
            set
            {
                if (PrincipalTable == null || value == null)
                {
                    return;
                }
                PrincipalTable["Customer"] = value;
            }
        }

        /// <summary>
        /// Пользователь
        /// </summary>
        public static User CurrentUser
        {
            get
            {
                if (PrincipalTable == null)
                {
                    return null;
                }
                return (User)PrincipalTable["User"];
            }
            set
            {
                if (PrincipalTable == null || value == null)
                {
                    return;
                }

                PrincipalTable["User"] = value;

                // The customer is looked up from the company that the user's role yields. If that
                // lookup returns null, the CurrentCustomer setter ignores it and any earlier
                // customer stays in the table.
                CurrentCustomer =
                    Order.Common.GlobalProcessor.CommonProcessor.GetCustomerByCompanyId(
                        value.ComputeCompanyBasedOnRole());
            }
        }

        /// <summary>
        /// Возвращает X509Certificate, загруженный из хранилища сертификатов Windows (выбирается, по умолчанию, первый).
        /// </summary>
        /// <returns></returns>
        public static X509Certificate2 GetClientCertificate()
        {
            // The client certificate is the local customer certificate, looked up by its
            // configured thumbprint.
            string certThumbprint = LocalCustomerCertificateThumbprint;

            // No configured thumbprint means no certificate: null is returned instead of an
            // exception, and the two-argument CertificateSSLAuth then returns false.
            if (string.IsNullOrEmpty(certThumbprint)) return null;

            // The one-argument constructor opens the current-user-independent "My" store of the
            // local machine.
            X509Store store = new X509Store(StoreLocation.LocalMachine);

            try
            {
                store.Open(OpenFlags.ReadOnly);

                X509Certificate2Collection x509Certs =
                store.Certificates.Find(X509FindType.FindByThumbprint, certThumbprint, false);

                // A configured thumbprint that finds nothing is an error, unlike a missing
                // thumbprint, which yields null.
                if (x509Certs.Count == 0) throw new ApplicationException(
                    String.Format("Не найден сертификат заказчика с кодом: {0} в хранилище (HKLM store).", certThumbprint));

                // Rebuilding from RawData gives a new object with the certificate's public data
                // only; it is not tied to the store's private key.
                X509Certificate2 cert = new X509Certificate2(x509Certs[0].RawData);

                return cert;
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>
        /// Активизация криптоконтекста
        /// </summary>
        /// <param name="authenticator"></param>
        public static bool CertificateSSLAuth(string entityName, IAuthenticator authenticator, ClientType clientType = null)
        {
            // Uses the local customer certificate; a null result makes the overload below return
            // false without calling the authenticator.
            var x509Certificate = GetClientCertificate();

            return CertificateSSLAuth(entityName, x509Certificate, authenticator, clientType);
        }

        /// <summary>
        /// Активизация криптоконтекста
        /// </summary>
        /// <param name="entityName">имя субъекта контекста</param>
        /// <param name="x509Certificate">файл контейнера закрытого ключа</param>
        /// <param name="authenticator">производит получение персональных данных</param>
        public static bool CertificateSSLAuth(string entityName, X509Certificate2 x509Certificate, IAuthenticator authenticator, ClientType clientType = null)
        {
            // Без сертификата и без данных, принятых аутентификатором, контекст не активизируется.
            if (x509Certificate == null || !authenticator.Authenticate())
                return false;

            // Субъект сессии работает с ключом этого сертификата (его запись участника, если она есть);
            // участник сессии - владелец этой записи.
            var certificate = ParticipantDigitCertificate.GetDigitCertificateForAuthenitcation(x509Certificate);
            // When the certificate has no participant record, the identity carries certificate id
            // 0 and CurrentParticipant is left unchanged.
            CurrentPrincipal = new GenericPrincipal(new ParticipantIdentity(entityName, certificate == null ? 0 : certificate.ID, null), null);
            if (certificate != null)
                CurrentParticipant = certificate.Participant;
            if (clientType != null)
                PrincipalTable["ClientType"] = clientType;
            return true;
        }

        /// <summary>
        /// Сертификат активного ключа участника для текущей сессии
        /// </summary>
        public static ParticipantDigitCertificate CurrentParticipantDigitCertificate
        {
            get
            {
                if (CurrentPrincipal == null)
                    return null;

                var participant = CurrentPrincipal.Identity as ParticipantIdentity;

                if (participant == null)
                    return null;

                // Each read queries the server again with the identity's secret and certificate
                // id; nothing is cached.
                var certDataResponse = Order.Common.GlobalProcessor.CommonProcessor.GetDigitCertificatesByIds(participant.ProtectedActionSecret, new long[]{participant.idDigitCertificate});

                // Any non-success result, or a success with no items, gives null; only the first
                // returned item is used.
                if(certDataResponse.Result != CertificateDataResult.Success || certDataResponse.Items == null || certDataResponse.Items.Length == 0)
                    return null;

                return ParticipantDigitCertificate.Create(certDataResponse.Items[0]);
            }
            set
            {
            }
        }

        /// <summary>
        /// Сертификат активного ключа заказчика для текущей сессии
        /// </summary>
        public static CustomerDigitCertificate CurrentCustomerDigitCertificate
        {
            get
            {
                // The certificate is resolved from the local machine store on every read, using
                // the same thumbprint setting as GetClientCertificate.
                var thumbprint = GetCertificateThumbprint(CommonConstants.LocalCustomerCertificateThumbprint);

                if (string.IsNullOrEmpty(thumbprint))
                    return null;


                var store = new X509Store(StoreLocation.LocalMachine);
                var customerDigitCertificate = new X509Certificate2();

                try
                {
                    store.Open(OpenFlags.ReadOnly);

                    var x509Certs =
                        store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false);

                    // Unlike GetClientCertificate, a missing certificate raises a plain Exception
                    // here, while an empty thumbprint still returns null.
                    if (x509Certs.Count == 0)
                        throw new Exception(
                            String.Format(
                                "Не найден сертификат заказчика с кодом: {0} в хранилище (HKLM store)",
                                thumbprint));

                    X509Certificate2 cert = x509Certs[0];

                    // The imported bytes come from CADiSSL.GetContainerCertificate rather than
                    // from the store entry's own RawData.
                    customerDigitCertificate.Import(CADiSSL.GetContainerCertificate(cert));
                }
                finally
                {
                    store.Close();
                }
                return CustomerDigitCertificate.Create(customerDigitCertificate, CADiSSL.GetCertHashString(customerDigitCertificate));
            }
            set
            {
            }
        }

        /// <summary>
        /// Ключ ЭП Пользователя
        /// </summary>
        public static DigitCertificate CurrentUserDigitCertificate
        {
            get
            {
                if (CurrentUser == null)
                {
                    // Without a current user, the key comes from the local machine's customer
                    // certificate.
                    return CurrentCustomerDigitCertificate;
                }
                // A user with no certificate id asks for id 0 because GetValueOrDefault turns null
                // into zero.
                var cert = CommonProcessor.GetDigitCertificate(CurrentUser.ZakazchikDigitCertificateId.GetValueOrDefault());
                return CustomerDigitCertificate.Create(cert);
            }
            set
            {
            }
        }

        /// <summary>
        /// Получает хеш сертификата из его строкового представления.
        /// </summary>
        /// <param name="cert">Сертификат.</param>
        /// <returns>Строку с хешем.</returns>
        private static string GetCertHashString(X509Certificate2 cert)
        {
            if (cert == null)
                throw new ArgumentNullException("cert");

            MD5 md5 = new MD5CryptoServiceProvider();
            ASCIIEncoding ascii = new ASCIIEncoding();

            // The hash is taken over the ASCII bytes of the Base64 text of the DER encoding, not
            // over the DER bytes themselves. Any other hash of the same certificate will differ
            // unless it follows the same steps.
            byte[] data = ascii.GetBytes(Convert.ToBase64String(cert.Export(X509ContentType.Cert)));
            md5.ComputeHash(data, 0, data.Length);

            // Example: hash bytes 0x0A, 0xFF become "0A-FF" and then "0AFF". The full MD5 result
            // is always 32 uppercase hex characters.
            return BitConverter.ToString(md5.Hash).ToUpper().Replace("-", string.Empty);
        }

        /// <summary>
        /// Время на сервере: прямое без ожидания
        /// </summary>
        public static DateTime ServerUtcDateTimeDirect
        {
            get
            {
                // Reads the machine clock directly, without the offset kept by ServerUtcDateTime.
                return DateTime.Now.ToUniversalTime();
            }
        }
        public static string ServerLocalTimeString
        {
            get
            {
                // BaseUtcOffset ignores daylight saving, so the text shows the zone's standard
                // offset.
                var utcOffset = ServerTimeZoneInfo.BaseUtcOffset;
                return string.Concat("UTC ",
                                     (utcOffset.TotalSeconds < 0 ? "-" : "+"),
                                     utcOffset.ToString("hh\\:mm"));
            }
        }

        public static DateTime ServerMoscowDateTimeDirect
        {
            get
            {
                // Returns the machine's local clock without any conversion to the time zone held
                // in ServerTimeZoneInfo.
                return DateTime.Now;
            }
        }

        public static TimeZoneInfo ServerMoscowTimeZoneInfo
        {
            get
            {
                return ServerTimeZoneInfo;
            }
        }

        /// <summary>
        /// Время на сервере
        /// </summary>
        public static DateTime ServerUtcDateTime
        {
            get
            {
                // The field counts as unset while it equals DateTime.MinValue in UTC form. The
                // first read then anchors server time to the local UTC clock, so the offset starts
                // at zero.
                if (timeStartSyncUp == DateTime.MinValue.ToUniversalTime())
                {
                    timeStartSyncUp = DateTime.Now.ToUniversalTime();
                    lastServerTimeSyncUp = timeStartSyncUp;
                }
                // Both conditions must exceed 15 minutes: the anchor time must be more than 15
                // minutes behind the local clock, and the last re-anchor must be more than 15
                // minutes ago.
                if ((DateTime.Now.ToUniversalTime() - timeStartSyncUp).TotalMinutes > 15 &&
                    (DateTime.Now.ToUniversalTime() - lastServerTimeSyncUp).TotalMinutes > 15)
                {
                    // Re-anchoring keeps the offset. Example: the setter stores 10:00:05 when the
                    // local clock reads 10:00:00. At 10:20:00 both gaps exceed 15 minutes, so the
                    // anchor moves to 10:20:05 with the reading at 10:20:00, and the time zone is
                    // reloaded.
                    timeStartSyncUp = timeStartSyncUp.Add(DateTime.Now.ToUniversalTime() - lastServerTimeSyncUp);
                    lastServerTimeSyncUp = DateTime.Now.ToUniversalTime();
                    ServerTimeZoneInfo = new DefaultProcessor().GetServerMoscowTimeZoneInfo();
                }
                // Result = anchor + (local now − local reading at anchor). In the example above,
                // any later read stays 5 seconds ahead of the local UTC clock.
                return timeStartSyncUp.Add(DateTime.Now.ToUniversalTime() - lastServerTimeSyncUp);
            }
            set
            {
                // The assigned value becomes the server time at this instant; later reads add the
                // local time elapsed since.
                timeStartSyncUp = value;
                lastServerTimeSyncUp = DateTime.Now.ToUniversalTime();
            }
        }

        public static bool SetContentToDocumentFile(int document_id, byte[] buffer)
        {
            return CommonProcessor.SetContentToDocumentFile(document_id, buffer);
        }

        /// <summary>
        /// Записывает содержимое во временный файл guid (прежнее содержимое заменяется).
        /// </summary>
        public static bool SetContentToTempFile(string guid, byte[] buffer)
        {
            // WriteAllBytes creates or truncates the file, so a second write with the same guid
            // replaces the first.
            File.WriteAllBytes(GetTempFilePath(guid), buffer);
            return true;
        }

        /// <summary>
        /// Записывает во временный файл guid все содержимое потока (прежнее содержимое заменяется).
        /// </summary>
        public static bool SetContentToTempFileStream(string guid, Stream rd)
        {
            using (var file = new FileStream(GetTempFilePath(guid), FileMode.Create, FileAccess.Write))
                rd.CopyTo(file);
            return true;
        }

        /// <summary>
        /// Путь временного файла загрузки guid во временной папке сервера.
        /// </summary>
        internal static string GetTempFilePath(string guid)
        {
            // Guid.Parse throws FormatException for text that is not a GUID. The "N" format makes
            // "{…}" and hyphenated spellings of one GUID map to the same "TempFile_" name with 32
            // hex digits.
            return System.IO.Path.Combine(System.IO.Path.GetTempPath(), "TempFile_" + Guid.Parse(guid).ToString("N"));
        }

        public static DigitCertificate CurrentDigitCertificate
        {
            get { return CurrentUserDigitCertificate; }
        }

        public static AccreditationUrls AccreditationUrls
        {
            get
            {
                return _accreditationSites;
            }
        }

        /// <summary>
        /// Строит ключ для шифрования текущего состояния номера события и номера сервера
        /// </summary>
        /// <param name="actionDateTime">
        /// Дата и время выполнения действия сервером
        /// </param>
        /// <returns>ключ шифровки</returns>
        public static string BuildEncryptionKey(DateTime? actionDateTime = null)
        {
            // No user, or a user without a resource id, yields null instead of a key.
            if (CurrentUser == null || CurrentUser.GetRecourceId() == null)
            {
                return null;
            }
            // The date part has minute resolution (yyyyMMddHHmm, 12 digits), so calls within the
            // same minute for the same resource id produce the same key. Without an argument, the
            // local clock supplies the time.
            return string.Format("{0:yyyyMMddHHmm}{1}", actionDateTime ?? ServerMoscowDateTimeDirect, CurrentUser.GetRecourceId());
        }

        /// <summary>
        /// Строит начальный ключ для шифрования номера события на основе номер отдела организатора и номер рабочего места
        /// </summary>
        /// <returns></returns>
        private static string BuildInitialEventEncryptionKey()
        {
            // The result does not depend on the session or on any input; every call returns the
            // same string.
            return string.Format("{0}{1}", 100000, 100);
        }

        /// <summary>
        /// Тип подключенного клиента
        /// </summary>
        public static ClientType ClientType
        {
            get
            {
                // The type given at the session's authentication, else by the user's role on the
                // server: without a user, or without a role type, the client is unregistered.
                var authenticated = PrincipalTable["ClientType"] as ClientType;
                if (authenticated != null)
                    return authenticated;
                // The role type is read at the default scope, so a user whose role does not
                // resolve to ClientRegistered is reported as unregistered.
                return
                    CurrentUser != null && SecurityRoleType.ClientRegistered == CurrentUser.GetRoleServerType(ScopeType.Default).GetValueOrDefault()
                    ? ClientType.RegisteredClient
                    : ClientType.UnregisteredClient;
            }
        }
    }
}
