/*
 * Tests signature checking through DefaultProcessor against the signature validation server on the
 * configured port. A detached CMS signature over fixed data must be accepted along with its
 * signer's certificate, and rejected once a bit of the data is changed. SignTools.ExportAsXml must
 * unpack the XML held in an attached signature, and must return false with null output for bytes
 * that are not CMS.
 */
using System;
using System.Configuration;
using System.Security.Cryptography.Pkcs;
using System.Text;
using Stubs.Servers.SignatureValidation;
using Xunit;

namespace Order.Common.Tests
{
	public class SignatureCheckTests
	{
		private static readonly byte[] Data = Encoding.UTF8.GetBytes("Протокол рассмотрения заявок");
		// One server on the configured port for the class: a host closed and opened again at once may find the port taken.
		private static readonly SignatureValidationServer Server = new SignatureValidationServer(
			new Uri(ConfigurationManager.AppSettings["SignatureValidationServiceUrl"]).Port, AppDomain.CurrentDomain.BaseDirectory);

		// Started before the first test of the class runs.
		static SignatureCheckTests() { }

		[Fact]
		public void VerifySignatureOnService_AcceptsDetachedSignatureAndNamesSigner()
		{
			var signer = SelfSignedCertificate.Create("CN=Protocol Signer");
			// true makes the signature detached: the content is left out, so the service receives
			// the data separately.
			var cms = new SignedCms(new ContentInfo(Data), true);
			cms.ComputeSignature(new CmsSigner(signer));

			var info = new DefaultProcessor().VerifySignatureOnService(Data, cms.Encode());

			Assert.True(info.Valid, info.ErrorMessage);
			Assert.False(info.Attached);
			// The certificate returned is the signer's raw DER bytes.
			Assert.Equal(signer.RawData, info.Certificate);
		}

		[Fact]
		public void VerifySignatureOnService_RejectsTamperedData()
		{
			var cms = new SignedCms(new ContentInfo(Data), true);
			cms.ComputeSignature(new CmsSigner(SelfSignedCertificate.Create("CN=Protocol Signer")));
			var tampered = (byte[])Data.Clone();
			// Flipping the lowest bit of the last byte is enough to break the signature.
			tampered[tampered.Length - 1] ^= 1;

			var info = new DefaultProcessor().VerifySignatureOnService(tampered, cms.Encode());

			Assert.False(info.Valid);
			Assert.False(string.IsNullOrEmpty(info.ErrorMessage));
		}

		[Fact]
		public void ExportAsXml_UnpacksTheSignedXml()
		{
			// false keeps the content inside the signature, so ExportAsXml can extract it; the
			// result comes back re-serialized, with a space before "/>".
			var cms = new SignedCms(new ContentInfo(Encoding.UTF8.GetBytes("<protocol number=\"7\"/>")), false);
			cms.ComputeSignature(new CmsSigner(SelfSignedCertificate.Create("CN=Protocol Signer")));

			Assert.True(SignTools.ExportAsXml(cms.Encode(), out var xml));
			Assert.Equal("<protocol number=\"7\" />", xml);
			// Plain bytes that are not CMS give false and leave the output null.
			Assert.False(SignTools.ExportAsXml(Data, out xml));
			Assert.Null(xml);
		}
	}
}
