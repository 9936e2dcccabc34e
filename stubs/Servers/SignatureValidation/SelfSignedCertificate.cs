// Stand-in for CertificateRequest.CreateSelfSigned, which Mono lacks: RSA test certificates made in code.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Stubs.Servers.SignatureValidation
{
	public static class SelfSignedCertificate
	{
		/// <summary>
		/// A self-signed X.509 certificate (sha256RSA, valid for a year) with its private key; given
		/// enhanced key usage OIDs, a version 3 certificate that carries them.
		/// </summary>
		public static X509Certificate2 Create(string subject, params string[] enhancedKeyUsages)
		{
			// Now and then Mono attaches a fresh key to the certificate as public only (it cannot sign
			// with it then): such a certificate is made again with another key.
			X509Certificate2 certificate;
			do certificate = Make(subject, enhancedKeyUsages);
			while (certificate.GetRSAPrivateKey() == null);
			return certificate;
		}

		private static X509Certificate2 Make(string subject, string[] enhancedKeyUsages)
		{
			var rsa = new RSACryptoServiceProvider(2048);
			var key = rsa.ExportParameters(false);
			var sha256Rsa = Der(0x30, CryptoConfig.EncodeOID("1.2.840.113549.1.1.11"), new byte[] { 5, 0 });
			var rsaEncryption = Der(0x30, CryptoConfig.EncodeOID("1.2.840.113549.1.1.1"), new byte[] { 5, 0 });
			var name = new X500DistinguishedName(subject).RawData;
			var validity = Der(0x30, Time(DateTime.UtcNow.AddDays(-1)), Time(DateTime.UtcNow.AddYears(1)));
			var publicKey = Der(0x30, rsaEncryption, Der(3, new byte[] { 0 }, Der(0x30, Integer(key.Modulus), Integer(key.Exponent))));
			var serial = Integer(BitConverter.GetBytes(DateTime.UtcNow.Ticks).Reverse().ToArray());
			var tbs = enhancedKeyUsages.Length == 0
				? Der(0x30, serial, sha256Rsa, name, validity, name, publicKey)
				: Der(0x30, Der(0xA0, Der(2, new byte[] { 2 })), serial, sha256Rsa, name, validity, name, publicKey,
					Der(0xA3, Der(0x30, Der(0x30, CryptoConfig.EncodeOID("2.5.29.37"),
						Der(4, Der(0x30, enhancedKeyUsages.Select(CryptoConfig.EncodeOID).ToArray()))))));
			var signature = rsa.SignData(tbs, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
			return new X509Certificate2(Der(0x30, tbs, sha256Rsa, Der(3, new byte[] { 0 }, signature))).CopyWithPrivateKey(rsa);
		}

		private static byte[] Der(byte tag, params byte[][] parts)
		{
			var body = parts.SelectMany(part => part).ToArray();
			var length = body.Length < 128 ? new[] { (byte)body.Length } : new byte[] { 0x82, (byte)(body.Length >> 8), (byte)body.Length };
			return new[] { tag }.Concat(length).Concat(body).ToArray();
		}

		private static byte[] Integer(byte[] value)
		{
			return Der(2, value[0] >= 0x80 ? new byte[] { 0 } : new byte[0], value);
		}

		private static byte[] Time(DateTime time)
		{
			return Der(0x17, Encoding.ASCII.GetBytes(time.ToString("yyMMddHHmmss") + "Z"));
		}
	}
}
