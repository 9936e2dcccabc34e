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

        /// <summary>
        /// NoInlining keeps each of these methods as its own call frame, so overriding or
        /// intercepting them behaves the same as for the rest of the class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Test_DublicateReduction(int ReductionID, int ind)
        {
            return 0;
        }

        #endregion
 
        #region ICommonTestProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Test_DublicateCustomer(int CustomerID, int ind)
        {
            return 0;
        }

        #endregion
 
        #region ICommonTestProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Test_DublicateParticipant(int ParticipantID, int ind)
        {
            return 0;
        }

        #endregion
 
        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ClientType GetClientType()
        {
			// Returns the enum's zero value, not a value read from any client.
			return default(ClientType);
        }
			
 
        #endregion


        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] GetPackedDescriptions(string hash)
        {
			return default(byte[]);
        }
			
 
        #endregion



        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetCurrentAddress()
        {
			return default(string);
        }
			
 
        #endregion


        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime GetServerMoscowDateTime()
        {
			// Returns DateTime.MinValue, so any time arithmetic on the result starts from year 1.
			return default(DateTime);
        }
			
 
        #endregion
 

        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime GetServerDateTime()
        {
			// Returns DateTime.MinValue as well, not the current server time.
			return default(DateTime);
        }
			
 
        #endregion


        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimeZoneInfo GetServerMoscowTimeZoneInfo()
        {
			// Null here; calling ConvertTime with it would fail, so callers must check for null.
			return default(TimeZoneInfo);
        }
			
 
        #endregion


        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetMoskowHourOffset()
        {
			// A zero offset, so times shifted by it come back unchanged.
			return 0;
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
			return default(int);
        }
			
 
        #endregion


        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] LoadHtml(string page, string postData)
        {
            // Null rather than an empty array; callers must test for null before reading the
            // length.
            return null;
        }

        #endregion

        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] LoadHtml(string page, X509Certificate2 cert, string postData)
        {
            return null;
        }

        #endregion

        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] BaseLoadHtml(string url)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] BaseLoadHtml(string url, string postData)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] BaseLoadHtml(string url, X509Certificate2 cert)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] BaseLoadHtml(string url, X509Certificate2 cert, string postData)
        {
            return null;
        }

        #endregion
 
        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TempFile_Append(string guid, byte[] buff)
        {
			// Reports success although no bytes are stored for the guid.
			return true;
        }
			
 
        #endregion
 

        #region ICommonProcessor Members
  
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TempFile_SaveToDocumentFile(string guid, int document_id, uint crc)
        {
			// Reports success without checking the crc or writing any document file.
			return true;
        }
			
 
        #endregion

        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual byte[] WordFileConverter(byte[] buff, string from, string to)
        {
            // Null regardless of the from and to formats, so a conversion result must be
            // null-checked.
            return default (byte[]);
        }

        #endregion


        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool CheckString(string s, out string error)
        {
            // error is always null and the result always false, so a false result here does not
            // come with a message.
            error = default(string);
            return default(bool);
        }

        #endregion

        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string[] WordCheckerSuggest(string str)
        {
            // Null, not an empty array, when there are no suggestions.
            return default (string[]);
        }

        #endregion




        #region ICommonProcessor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual SignatureInfo VerifyFileSignatureOnService(string guid, string signaturePath)
        {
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
            get { return System.Configuration.ConfigurationManager.AppSettings["SignatureValidationServiceUrl"]; }
        }

        #endregion


        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetReductionsStatisticReportName(bool bIsOrganized = true)
        {
            // Null regardless of bIsOrganized.
            return null;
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
			return GenerateDocument(creator.Create());
        }

        #endregion


        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetRecaptchaPublicKey()
        {
            // Null here; callers rendering the captcha must cope with a missing public key.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsRecaptchaRequired(string userName)
        {
            // Always true here, so every logon goes through captcha validation.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ValidateRecaptchaAndResetFailedLogonAttemptNumber(string userName, string password, string userHostAddress, string captchaChallenge, string captchaResponse, out string errorMessage)
        {
            errorMessage = null;
            // When IsRecaptchaRequired returns false, the short-circuit skips ValidateRecaptcha
            // entirely and errorMessage stays null. In this class IsRecaptchaRequired always
            // returns true, so the captcha is always checked.
            var isValid = !IsRecaptchaRequired(userName) || ValidateRecaptcha(userHostAddress, captchaChallenge, captchaResponse, out errorMessage);

            // The failed-attempt counter is reset only after the captcha has passed or was not
            // required, so a failed captcha never clears the counter.
            if (isValid)
                // ... Если пароль верный, то сброс счетчика неудачных попыток ввода пароля
                if (RcLogin.ResetFailedPasswordAttemptCount(userName, password))
                    errorMessage = null;

            // The result reflects only the captcha check. A wrong password still returns true here
            // when the captcha passed, so callers must check credentials separately.
            return isValid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ValidateRecaptcha(string userHostAddress, string captchaChallenge, string captchaResponse, out string errorMessage)
        {
            // A new verificator is built on each call from the configured private key, so a change
            // to that option applies to the next check.
            var isSuccess = new RecaptchaVerificator(Config.Options.CaptchaPrivateKey).VerifyCaptcha(userHostAddress, captchaChallenge, captchaResponse);
            // errorMessage is null on success and the configured invalid-response text on failure.
            // It is never an empty string set by this method.
            errorMessage = isSuccess ? null : Config.Options.CaptchaResponseInvalidText;
            return isSuccess;
        }

    }
}
