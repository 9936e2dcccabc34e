using System;
using System.Linq;
using System.Security.Cryptography.Pkcs;
using System.Text;
using Order.Common.SignatureValidationHelper;
using Stubs.Servers.SignatureValidation;
using Xunit;

namespace Order.Common.Tests
{
	public class SignaturesVerificationTests
	{
		// A minimal DER CertificateList: issuer CN=Test, thisUpdate 2025-01-01, empty signature.
		private static readonly byte[] Crl = Hex(
			"3044" +
			"302F" + "300D06092A864886F70D01010B0500" + "300F310D300B06035504030C0454657374" + "170D3235303130313030303030305A" +
			"300D06092A864886F70D01010B0500" +
			"03020000");

		[Fact]
		public void AddCrlToSignature_PutsTheListIntoTheSignedDataOnce()
		{
			var cms = new SignedCms(new ContentInfo(Encoding.UTF8.GetBytes("Запрос на прекращение договора")), false);
			cms.ComputeSignature(new CmsSigner(SelfSignedCertificate.Create("CN=Signer")));
			var signature = cms.Encode();

			var withCrl = SignaturesVerification.AddCrlToSignature(signature, Crl);

			Assert.True(Contains(withCrl, Crl));
			var decoded = new SignedCms();
			decoded.Decode(withCrl);
			decoded.CheckSignature(true);
			Assert.Equal(withCrl, SignaturesVerification.AddCrlToSignature(withCrl, Crl));
			Assert.Null(SignaturesVerification.AddCrlToSignature(null, Crl));
		}

		private static bool Contains(byte[] data, byte[] part)
		{
			return Enumerable.Range(0, data.Length - part.Length + 1).Any(i => data.Skip(i).Take(part.Length).SequenceEqual(part));
		}

		private static byte[] Hex(string hex)
		{
			return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
		}
	}
}
