/*
 * Starts a stub signature-validation server on a loopback port and checks, through a client
 * channel, that CMS signatures made with a self-signed certificate verify and yield their content.
 * Sign builds both the attached and the detached signature over the same fixed bytes. Each test
 * opens its own client to the server's address.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using SignatureValidationService;
using Stubs.Servers.SignatureValidation;
using Xunit;

namespace Order.Common.Tests
{
	public class SignatureValidationServiceTests : IDisposable
	{
		private static readonly byte[] Data = Encoding.UTF8.GetBytes("Заявка на участие");
		private static readonly X509Certificate2 Signer = SelfSignedCertificate.Create("CN=Signer");
		/// <summary>
		/// xUnit makes a new instance for each test, so every test runs its own server on the port
		/// FreePort picks, and Dispose stops it.
		/// </summary>
		private readonly SignatureValidationServer server = new SignatureValidationServer(FreePort(), AppDomain.CurrentDomain.BaseDirectory);

		public void Dispose()
		{
			server.Dispose();
		}

		[Fact]
		public void TryVerifyAttachedSignature_AcceptsValidSignature()
		{
			using (var client = ClientFactory.Create(server.Address))
				Assert.True(client.Channel.TryVerifyAttachedSignature(Sign(false)).Valid);
		}

		[Fact]
		public void TryVerifyDetachedSignature_AcceptsValidAndReportsTamperedData()
		{
			var signature = Sign(true);
			var tampered = (byte[])Data.Clone();
			// Flipping one bit of the first byte keeps the length but changes the content, so the
			// unchanged detached signature no longer matches it.
			tampered[0] ^= 1;
			using (var client = ClientFactory.Create(server.Address))
			{
				Assert.True(client.Channel.TryVerifyDetachedSignature(Data, signature).Valid);
				var result = client.Channel.TryVerifyDetachedSignature(tampered, signature);
				Assert.False(result.Valid);
				Assert.False(string.IsNullOrEmpty(result.ErrorMessage));
			}
		}

		[Fact]
		public void ExtractMessage_ReturnsSignedContent()
		{
			using (var client = ClientFactory.Create(server.Address))
				Assert.Equal(Data, client.Channel.ExtractMessage(Sign(false)));
		}

		private static byte[] Sign(bool detached)
		{
			// With detached true the content is left out of the encoded signature, so the verifier
			// must be given Data separately.
			var cms = new SignedCms(new ContentInfo(Data), detached);
			cms.ComputeSignature(new CmsSigner(Signer));
			return cms.Encode();
		}

		private static int FreePort()
		{
			// Port 0 lets the OS choose an unused port, which is read back after Start; the
			// listener is then stopped so the server can bind that port.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			var port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}
	}
}
