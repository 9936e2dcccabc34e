using System;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Order.Common.Utils;
using SignatureValidationService;
using Stubs.Servers.SignatureValidation;

namespace Example
{
	/// <summary>
	/// Uses the libraries as the platform's web site and services would.
	/// </summary>
	internal static class Program
	{
		private static int Main()
		{
			string last, first, middle;
			TextUtils.TryParseFullName("Иванов Иван Иванович", out last, out first, out middle);
			Console.WriteLine("Full name: last={0}, first={1}, middle={2}", last, first, middle);
			CheckSignature();
			return 0;
		}

		/// <summary>
		/// Starts the signature validation service's stand-in and checks a detached signature through its client.
		/// </summary>
		private static void CheckSignature()
		{
			var data = Encoding.UTF8.GetBytes("Протокол подведения итогов");
			var cms = new SignedCms(new ContentInfo(data), true);
			cms.ComputeSignature(new CmsSigner(SelfSignedCertificate.Create("CN=Signer")));
			using (var server = new SignatureValidationServer(18733, AppDomain.CurrentDomain.BaseDirectory))
			using (var client = ClientFactory.Create(server.Address))
			{
				var info = client.Channel.VerifySignature(data, cms.Encode());
				Console.WriteLine("Signature: valid={0}, signer={1}", info.Valid, new X509Certificate2(info.Certificate).Subject);
			}
		}
	}
}
