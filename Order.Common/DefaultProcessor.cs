/*
 * Implements the trading-platform processor: interface methods that copy platform entities, report
 * Moscow and UTC time, fetch web pages, accept chunked file uploads, call a remote signature
 * service and check login captchas. Many methods only delegate to platform helpers, while the time
 * helpers all get the Moscow zone from GetServerMoscowTimeZoneInfo. Uploads need an order of
 * calls: TempFile_Append once per chunk under one guid, then TempFile_SaveToDocumentFile with the
 * CRC-32 of the whole content. In login, IsRecaptchaRequired decides whether ValidateRecaptcha
 * runs. The class declares no fields; state lives in loaded objects, temp files and configuration.
 */
using System;
using System.Linq;
using ORM.Engine;
using System.IO;
using System.Security;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using System.Web.Configuration;
using System.Web.Security;
using System.Web.UI;
using BaseTrade.Public.Cryptography;
using BaseTrade.Public.CommonServices.Clients;
using BaseTrade.Public.CommonServices.Contracts;
using File = System.IO.File;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using ZENTANO.Common.Documents.Generating.WordDocuments.Wcf;
using Telsavel.Web.WindowsServices.ServiceOperation;
using Word.Com;
using Order.Common.Documents.Generating;
using Telsavel.Web.API.Contracts.Request.Users;
using Telsavel.Web.API.Client;
using SignatureValidationService.Client;
using SignatureValidationService.Contract;
using RecaptchaNet;

/// <summary>
/// Пространство имен, содержащее классы бизнес-логики
/// </summary>
namespace Order.Common
{
    /// <summary>
    /// Класс - обработчик торговой площадки
    /// </summary>
    public class DefaultProcessor : RemoteProcessor, ITestProcessor, ICommonProcessor, IProcessor, IDocumentProcessor
    {
        #region ICommonTestProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Test_DublicateReduction(int ReductionID, int ind)
        {
            // Копия процедуры, отмеченная в наименовании номером ind; 0, если процедуры нет.
            int copyId = DublicateReduction(ReductionID);
            // DublicateReduction gives 0 when the source reduction cannot be loaded, so no name
            // change is attempted.
            if (copyId == 0)
                return 0;
            // DublicateReduction returns only the number, so the copy is loaded again and saved a
            // second time with the marked name; with ind 2, a name "X" becomes "X (2)".
            var copy = BaseObject.LoadObject<Reduction>(copyId);
            copy.Name = copy.Name + " (" + ind + ")";
            copy.Save();
            return copyId;
        }

        #endregion
 
        #region ICommonTestProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Test_DublicateCustomer(int CustomerID, int ind)
        {
            // Unlike the reduction variant, the copy is built here directly with the two-argument
            // CopyTo and saved once, already carrying the marked name.
            var source = BaseObject.LoadObject<Customer>(CustomerID);
            if (source == null)
                return 0;
            var copy = new Customer();
            source.CopyTo(copy, null);
            copy.Name = source.Name + " (" + ind + ")";
            copy.Save();
            return copy.ID;
        }

        #endregion
 
        #region ICommonTestProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Test_DublicateParticipant(int ParticipantID, int ind)
        {
            // Same flow as the customer copy: 0 for a missing participant, otherwise a new object
            // with the source's data and " (ind)" appended to its name.
            var source = BaseObject.LoadObject<Participant>(ParticipantID);
            if (source == null)
                return 0;
            var copy = new Participant();
            source.CopyTo(copy, null);
            copy.Name = source.Name + " (" + ind + ")";
            copy.Save();
            return copy.ID;
        }

        #endregion
 
        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ClientType GetClientType()
        {
			return GlobalProcessor.ClientType;
        }
			
 
        #endregion


        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] GetPackedDescriptions(string hash)
        {
			// Описания сущностей площадки (строка на тип: его открытые свойства с их типами), упакованные GZip;
			// null, если у клиента они те же: hash - SHA-256 неупакованного текста в Base64 (DocumentFile.CalcHash).
			var text = new System.Text.StringBuilder();
			// Only public types of this assembly derived from BaseObject are listed, sorted by
			// full name so the text hashed below does not depend on the order GetTypes returns
			// them in.
			foreach (var type in typeof(DefaultProcessor).Assembly.GetTypes().Where(t => t.IsPublic && typeof(BaseObject).IsAssignableFrom(t)).OrderBy(t => t.FullName))
				text.AppendLine(type.FullName + ": " + string.Join(", ", type.GetProperties().Select(p => p.Name + " " + p.PropertyType.Name)));
			byte[] descriptions = System.Text.Encoding.UTF8.GetBytes(text.ToString());
			// The hash is compared against the unpacked UTF-8 bytes, so a client must hash the
			// text after unpacking it; a null or outdated hash always gets the packed data.
			if (hash == DocumentFile.CalcHash(descriptions))
				return null;
			using (var packed = new MemoryStream())
			{
				// The GZip stream is closed before ToArray so its last block and footer are
				// written into packed; MemoryStream.ToArray still works after the GZip stream has
				// closed it.
				using (var gzip = new System.IO.Compression.GZipStream(packed, System.IO.Compression.CompressionMode.Compress))
					gzip.Write(descriptions, 0, descriptions.Length);
				return packed.ToArray();
			}
        }
			
 
        #endregion



        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetCurrentAddress()
        {
			// Адрес клиента текущего веб-запроса; null вне запроса.
			var context = System.Web.HttpContext.Current;
			return context == null ? null : context.Request.UserHostAddress;
        }
			
 
        #endregion


        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime GetServerMoscowDateTime()
        {
			// Starts from the current UTC instant, so the result does not depend on the server's
			// own time zone setting.
			return TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, GetServerMoscowTimeZoneInfo());
        }
			
 
        #endregion
 

        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime GetServerDateTime()
        {
			// Время сервера в UTC, как его ведет GlobalProcessor.ServerUtcDateTime клиента.
			return DateTime.UtcNow;
        }
			
 
        #endregion


        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimeZoneInfo GetServerMoscowTimeZoneInfo()
        {
			// Московский пояс под именем Windows, иначе под именем IANA.
			try
			{
				// The Windows identifier is tried first; where it is unknown, the IANA name is
				// tried, and if that also fails the exception reaches the caller.
				return TimeZoneInfo.FindSystemTimeZoneById("Russian Standard Time");
			}
			catch (TimeZoneNotFoundException)
			{
				return TimeZoneInfo.FindSystemTimeZoneById("Europe/Moscow");
			}
        }
			
 
        #endregion


        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetMoskowHourOffset()
        {
			// На сколько часов московское время впереди местного времени сервера.
			var now = DateTime.UtcNow;
			// Both offsets are taken at the same instant, so a daylight-saving change on the
			// server side is counted; a server in UTC gets 3, one at UTC+3 gets 0, and at UTC+5:30
			// the difference -2.5 rounds to even, giving -2.
			return (int)Math.Round((GetServerMoscowTimeZoneInfo().GetUtcOffset(now) - TimeZoneInfo.Local.GetUtcOffset(now)).TotalHours);
        }
			
 
        #endregion
 

        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetNextNumber(string entity)
        {
			return NextNumberManager.GetNextNumber(entity);
        }
			
 
        #endregion

        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimeSpan GetNextStartTradeTime(DateTime date)
        {
            return CalendarDay.GetNextStartTradeTime(date);
        }

        #endregion

        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int DublicateReduction(int PurchaseID)
        {
			// Идентификатор сохраненной копии процедуры; 0, если процедуры нет.
			var source = BaseObject.LoadObject<Reduction>(PurchaseID);
			// The parameter is used as a Reduction ID.
			if (source == null)
				return 0;
			var copy = new Reduction();
			// This is the one-argument CopyTo, unlike the customer and participant copies; the
			// copy keeps the source's name.
			source.CopyTo(copy);
			copy.Save();
			return copy.ID;
        }
			
 
        #endregion


        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] LoadHtml(string page, string postData)
        {
            return BaseLoadHtml(page, postData);
        }

        #endregion

        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] LoadHtml(string page, X509Certificate2 cert, string postData)
        {
            return BaseLoadHtml(page, cert, postData);
        }

        #endregion

        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] BaseLoadHtml(string url)
        {
            // The short overloads pass null for the missing certificate or body, so every request
            // goes through the full overload below.
            return BaseLoadHtml(url, null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] BaseLoadHtml(string url, string postData)
        {
            return BaseLoadHtml(url, null, postData);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] BaseLoadHtml(string url, X509Certificate2 cert)
        {
            return BaseLoadHtml(url, cert, null);
        }

        /// <summary>
        /// Содержимое страницы по адресу: GET, а с данными postData - POST формы (UTF-8); с сертификатом cert
        /// клиента, если он задан.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] BaseLoadHtml(string url, X509Certificate2 cert, string postData)
        {
            var request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
            if (cert != null)
                request.ClientCertificates.Add(cert);
            // A null postData gives a plain GET; an empty string still gives a POST with a
            // zero-length body.
            if (postData != null)
            {
                byte[] body = System.Text.Encoding.UTF8.GetBytes(postData);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                // ContentLength has to be set before GetRequestStream; setting it after the
                // request stream is obtained throws InvalidOperationException.
                request.ContentLength = body.Length;
                using (var requestStream = request.GetRequestStream())
                    requestStream.Write(body, 0, body.Length);
            }
            // An error status from the server makes GetResponse throw WebException, so the caller
            // gets an exception rather than the bytes of an error page.
            using (var response = request.GetResponse())
            using (var responseStream = response.GetResponseStream())
            using (var content = new MemoryStream())
            {
                // The whole response is buffered in memory and returned as raw bytes, without
                // decoding by charset.
                responseStream.CopyTo(content);
                return content.ToArray();
            }
        }

        #endregion
 
        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TempFile_Append(string guid, byte[] buff)
        {
			// Часть дописывается в конец временного файла guid.
			using (var file = new FileStream(GlobalProcessor.GetTempFilePath(guid), FileMode.Append, FileAccess.Write))
				file.Write(buff, 0, buff.Length);
			// Returns true whenever no exception occurs; FileMode.Append creates the file on the
			// first chunk, and chunks land in the order the calls arrive, so they must be sent one
			// after another.
			return true;
        }
			
 
        #endregion
 

        #region ICommonProcessor Members
  
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TempFile_SaveToDocumentFile(string guid, int document_id, uint crc)
        {
			// Содержимое временного файла становится содержимым документа, если его CRC-32 равна crc;
			// сохраненный временный файл удаляется.
			string path = GlobalProcessor.GetTempFilePath(guid);
			// False when no chunk was ever appended under this guid.
			if (!File.Exists(path))
				return false;
			byte[] content = File.ReadAllBytes(path);
			// On a CRC mismatch or a failed store, false is returned and the temp file stays in
			// place; the document gets content only if the whole file matched crc.
			if (ComputeCrc32(content) != crc || !GlobalProcessor.SetContentToDocumentFile(document_id, content))
				return false;
			// Deletion comes only after the content was stored, so a failed store never loses the
			// uploaded data.
			File.Delete(path);
			return true;
        }

        /// <summary>
        /// CRC-32 (IEEE 802.3) содержимого.
        /// </summary>
        private static uint ComputeCrc32(byte[] content)
        {
			// The register starts as all ones and is inverted at the end; for empty content the
			// loop does nothing and ~0xFFFFFFFF gives 0.
			uint crc = 0xFFFFFFFF;
			foreach (byte b in content)
			{
				crc ^= b;
				// Each byte is taken low bit first: the register shifts right and, when the bit
				// shifted out was 1, is XORed with the constant.
				for (int bit = 0; bit < 8; bit++)
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			return ~crc;
        }
			
 
        #endregion

        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual byte[] WordFileConverter(byte[] buff, string from, string to)
        {
            // Returns null here; being virtual, it can be replaced in a derived processor.
            return default (byte[]);
        }

        #endregion


        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool CheckString(string s, out string error)
        {
            error = default(string);
            // Reports false with a null error here; a derived processor can override it.
            return default(bool);
        }

        #endregion

        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string[] WordCheckerSuggest(string str)
        {
            // Returns null here; a derived processor can override it.
            return default (string[]);
        }

        #endregion




        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual SignatureInfo VerifyFileSignatureOnService(string guid, string signaturePath)
        {
            // Each call opens a new client at the configured address and disposes it after one
            // service call; the four signature methods differ only in the channel operation they
            // invoke.
            using (var client = SignatureValidationService.ClientFactory.Create(SignatureValidationServiceAddress))
                return client.Channel.VerifyFileSignatureExt(guid, signaturePath);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual SignatureInfo VerifySignatureOnService(object data, object signature)
        {
            using (var client = SignatureValidationService.ClientFactory.Create(SignatureValidationServiceAddress))
                return client.Channel.VerifySignature(data, signature);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual byte[] ExtractSignedMessageOnService(object signature)
        {
            using (var client = SignatureValidationService.ClientFactory.Create(SignatureValidationServiceAddress))
                return client.Channel.ExtractMessage(signature);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual byte[] ExtractSignerCertificateOnService(object signature)
        {
            using (var client = SignatureValidationService.ClientFactory.Create(SignatureValidationServiceAddress))
                return client.Channel.ExtractCertificate(signature);
        }

        /// <summary>
        /// Адрес службы проверки подписи (параметр appSettings SignatureValidationServiceUrl).
        /// </summary>
        private static string SignatureValidationServiceAddress
        {
            // AppSettings gives null when the key is absent; the value is read anew on every call.
            get { return System.Configuration.ConfigurationManager.AppSettings["SignatureValidationServiceUrl"]; }
        }

        #endregion


        /// <summary>
        /// The name is the prefix chosen by bIsOrganized, an underscore, the Moscow date as
        /// day.month.year with two-digit day and month, then ".xls"; near midnight this date can
        /// differ from the server's local one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetReductionsStatisticReportName(bool bIsOrganized = true)
        {
            // Имя файла отчета на текущую московскую дату.
            return string.Format("{0}_{1:dd.MM.yyyy}.xls", bIsOrganized ? "Статистика_организованных_процедур" : "Статистика_процедур", GetServerMoscowDateTime());
        }
 
        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual byte[] GenerateDocument(IDocumentGenerator generator)
        {
            return generator.Generate();
        }
			
 
        #endregion
 
        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual byte[] GenerateDocument(IDocumentGeneratorCreator creator)
        {
			// The created generator goes to the virtual overload above, so overriding that
			// overload also changes this path.
			return GenerateDocument(creator.Create());
        }

        #endregion


        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetRecaptchaPublicKey()
        {
            return Config.Options.CaptchaPublicKey;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsRecaptchaRequired(string userName)
        {
            // Captcha нужна, когда неудачных попыток ввода пароля пользователя (у неизвестного - ни одной) не
            // меньше параметра FailedLogonAttemptNumberCaptchaCheck.
            var user = BaseObject.LoadObject<User>("Login", userName);
            // A user not found by Login counts as zero failed attempts, so it needs a captcha only
            // if the threshold is zero or less.
            int failedAttempts = user == null ? 0 : user.GetValue<int>("FailedPasswordAttemptCount");
            // With a threshold of 3, a count of 3 requires the captcha and a count of 2 does not.
            return failedAttempts >= Value.FailedLogonAttemptNumberForCaptcha;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ValidateRecaptchaAndResetFailedLogonAttemptNumber(string userName, string password, string userHostAddress, string captchaChallenge, string captchaResponse, out string errorMessage)
        {
            errorMessage = null;
            // When IsRecaptchaRequired returns false, the short-circuit skips ValidateRecaptcha
            // entirely and errorMessage stays null.
            var isValid = !IsRecaptchaRequired(userName) || ValidateRecaptcha(userHostAddress, captchaChallenge, captchaResponse, out errorMessage);

            // The result depends only on the captcha check; the password only decides whether the
            // failed-attempt counter is reset, and IsRecaptchaRequired has read that counter
            // before any reset.
            if (isValid)
                // ... Если пароль верный, то сброс счетчика неудачных попыток ввода пароля
                if (RcLogin.ResetFailedPasswordAttemptCount(userName, password))
                    errorMessage = null;

            return isValid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ValidateRecaptcha(string userHostAddress, string captchaChallenge, string captchaResponse, out string errorMessage)
        {
            // The check uses the private key from configuration, while GetRecaptchaPublicKey
            // supplies the public key for the page.
            var isSuccess = new RecaptchaVerificator(Config.Options.CaptchaPrivateKey).VerifyCaptcha(userHostAddress, captchaChallenge, captchaResponse);
            // On failure errorMessage gets the configured invalid-response text; on success it is
            // null.
            errorMessage = isSuccess ? null : Config.Options.CaptchaResponseInvalidText;
            return isSuccess;
        }

    }
}
