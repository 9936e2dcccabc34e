using System;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Order.Common
{
	public partial class SignTools
	{
		/// <summary>
		/// Строка-маркер сертификата для веб-аутентификации: отпечаток сертификата и подпись
		/// отпечатка этим сертификатом, в Base64 (windows-1251), как в GetWebAuthParamsTempPassword.
		/// Подписывается выбранный сертификат, а не сертификат службы подписания по умолчанию.
		/// </summary>
		public static string GetWebAuthParams(X509Certificate2 certificate)
		{
			if (certificate == null)
				throw new ArgumentNullException("certificate");
			var thumbprint = Encoding.GetEncoding(1251).GetBytes(certificate.Thumbprint);
			var cms = new System.Security.Cryptography.Pkcs.SignedCms(new System.Security.Cryptography.Pkcs.ContentInfo(thumbprint), true);
			cms.ComputeSignature(new System.Security.Cryptography.Pkcs.CmsSigner(certificate));
			var signature = cms.Encode();
			var compiled = "CertificateIdentity: " + Convert.ToBase64String(thumbprint) + "\r\n"
				+ "Signature: " + Convert.ToBase64String(signature);
			return Convert.ToBase64String(Encoding.GetEncoding(1251).GetBytes(compiled));
		}
	}
}
