/*
 * Tests how the order processor and its data types behave against stored records.
 * Certificate-based web sign-in should resolve to the participant who owns the selected
 * certificate. Chunks appended to a temporary file should be copied into a document only under the
 * matching checksum. SMTP accounts should be read back by list, by ID and as the default. LoadHtml
 * is checked against a local HttpListener that echoes each request, on a port probed by FreePort.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Stubs.Servers.SignatureValidation;
using Xunit;

namespace Order.Common.Tests
{
	public class ProcessorTests
	{
		[Fact]
		public void WebAuthParams_MadeWithTheChosenSecondCertificate_ResolveToItsOwner()
		{
			var participant = new Participant { Name = "ООО Второй ключ", INN = "7700028001" };
			participant.Save();
			var second = SelfSignedCertificate.Create("CN=Второй 28");
			var record = ParticipantDigitCertificate.Create(new DigitCertificate(second));
			record.Participant = participant;
			record.Save();

			// Selecting the second certificate before GetWebAuthParams means the parameters are
			// built with it. The lookup by the record's ID and the "Certificate" kind must then
			// return the very participant object saved above.
			SignTools.SelectCertificate(second);

			Assert.Same(participant, SignTools.GetIPrincipalFromWebAuthParams(record.ID, SignTools.GetWebAuthParams(), "Certificate"));
		}

		[Fact]
		public void ServerLocalTimeString_IsMoscowsOffsetFromTheStart()
		{
			Assert.Equal("UTC +03:00", GlobalProcessor.ServerLocalTimeString);
		}

		[Fact]
		public void TempFile_AppendedInParts_IsSavedIntoTheDocumentFileOnlyWithItsCrc()
		{
			var document = new DocumentFile { FileName = "заявка.txt" };
			document.Save();
			var guid = Guid.NewGuid().ToString();
			var processor = new DefaultProcessor();

			// Both chunks go to the same guid, so after the second append the temporary file holds
			// "123456789".
			Assert.True(processor.TempFile_Append(guid, Encoding.ASCII.GetBytes("1234")));
			Assert.True(processor.TempFile_Append(guid, Encoding.ASCII.GetBytes("56789")));

			// 0xCBF43926 is the CRC-32 of "123456789".
			Assert.False(processor.TempFile_SaveToDocumentFile(guid, document.ID, 0xCBF43927));
			// A checksum one above the real value is refused, and the document is left with no
			// content.
			Assert.Null(document.Content);
			Assert.True(processor.TempFile_SaveToDocumentFile(guid, document.ID, 0xCBF43926));
			Assert.Equal("123456789", Encoding.ASCII.GetString(document.Content));
			// The same guid is refused once it has been saved, so the test expects the temporary
			// file to be gone after a successful save.
			Assert.False(processor.TempFile_SaveToDocumentFile(guid, document.ID, 0xCBF43926));
		}

		[Fact]
		public void SmtpAccounts_AreReadBackAllByIdAndTheDefault()
		{
			var main = new SmtpAccount { Host = "smtp.main.test", FromEmail = "main@test", IsDefault = true };
			main.Save();
			var spare = new SmtpAccount { Host = "smtp.spare.test", FromEmail = "spare@test" };
			spare.Save();

			var all = SmtpAccount.GetAll();

			Assert.Contains(main, all);
			Assert.Contains(spare, all);
			Assert.Same(spare, SmtpAccount.GetById(spare.ID));
			Assert.Same(main, SmtpAccount.GetDefault());
		}

		[Fact]
		public void LoadHtml_GetsAndPostsToTheCallersPage()
		{
			var port = FreePort();
			using (var listener = new HttpListener())
			{
				listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
				listener.Start();
				// Answers exactly two requests, one per LoadHtml call below. Each page echoes the
				// request's method, path and body.
				var served = System.Threading.Tasks.Task.Run(() =>
				{
					for (int i = 0; i < 2; i++)
					{
						var context = listener.GetContext();
						var body = new System.IO.StreamReader(context.Request.InputStream).ReadToEnd();
						var page = Encoding.UTF8.GetBytes("<html>" + context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " " + body + "</html>");
						context.Response.OutputStream.Write(page, 0, page.Length);
						context.Response.Close();
					}
				});
				var processor = new DefaultProcessor();
				var url = "http://127.0.0.1:" + port + "/page";

				// A null body yields a GET with an empty body, and a string body yields a POST
				// carrying that string.
				Assert.Equal("<html>GET /page </html>", Encoding.UTF8.GetString(processor.LoadHtml(url, null)));
				Assert.Equal("<html>POST /page lot=7</html>", Encoding.UTF8.GetString(processor.LoadHtml(url, "lot=7")));
				// Lets the serving task finish, waiting at most ten seconds.
				served.Wait(TimeSpan.FromSeconds(10));
			}
		}

		/// <summary>
		/// Binding to port 0 lets the system pick a free loopback port. Stop releases it so the
		/// HttpListener can take it.
		/// </summary>
		private static int FreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			var port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}
	}
}
