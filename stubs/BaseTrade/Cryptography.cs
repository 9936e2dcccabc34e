// Stands in for the platform's signature library (BaseTrade.Public.Cryptography): a detached or attached CMS
// (PKCS#7) signature is decoded with .NET's SignedCms; the signer is read from the certificate's subject.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;

namespace BaseTrade.Public.Cryptography
{
	public class PackageDecoderNET3
	{
		/// <summary>The subject of the first signer's certificate (after Decode).</summary>
		public string Subject { get; private set; }

		/// <summary>
		/// Checks the signature and gives the signed content and the signing time (DateTime.MinValue when the
		/// signature has none); a signature that does not verify throws CryptographicException.
		/// </summary>
		public void Decode(byte[] signature, out byte[] content, out DateTime signTime)
		{
			var cms = new SignedCms();
			cms.Decode(signature);
			cms.CheckSignature(true);
			var signer = cms.SignerInfos.Cast<SignerInfo>().First();
			Subject = signer.Certificate == null ? string.Empty : signer.Certificate.Subject;
			content = cms.ContentInfo.Content;
			var time = signer.SignedAttributes.Cast<CryptographicAttributeObject>()
				.SelectMany(a => a.Values.Cast<AsnEncodedData>()).OfType<Pkcs9SigningTime>().FirstOrDefault();
			signTime = time == null ? DateTime.MinValue : time.SigningTime;
		}
	}

	/// <summary>The signer's name (CN) and organization (O) of a certificate subject.</summary>
	public class SignatureHelper
	{
		public SignatureHelper(string subject)
		{
			Name = Part(subject, "CN");
			Organization = Part(subject, "O");
		}

		public string Name { get; private set; }
		public string Organization { get; private set; }

		private static string Part(string subject, string key)
		{
			if (string.IsNullOrEmpty(subject))
				return string.Empty;
			foreach (var part in new System.Security.Cryptography.X509Certificates.X500DistinguishedName(subject)
				.Decode(System.Security.Cryptography.X509Certificates.X500DistinguishedNameFlags.UseNewLines).Split('\n'))
			{
				var eq = part.IndexOf('=');
				if (eq > 0 && string.Equals(part.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
					return part.Substring(eq + 1).Trim().Trim('"');
			}
			return string.Empty;
		}
	}
}
