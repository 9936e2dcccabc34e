/*
 * Tests service commands by executing them and inspecting their result objects. They cover the
 * signed reset-protocol document sent to the legislation service, the import of a file with no
 * message, the count returned by resending an unknown notification, and the unload link with and
 * without referenced documents.
 */
using System.Linq;
using System.Security.Cryptography.Xml;
using System.Xml;
using Order.Common.Commands;
using ORM.Engine;
using Rts.Service.Security.Invoker;
using SecurityService.Client;
using SecurityService.Client.LegislationServiceReference;
using SecurityService.Contract;
using Security;
using Xunit;

namespace Order.Common.Tests
{
	public class ServiceCommandsTests
	{
		[Fact]
		public void ResetFirstProtocol_DocumentSignedWithTheServicesNonce()
		{
			// The command sets role and nonce itself; Message holds the signed document, and
			// Exception stays null on success.
			var result = (LegislationServiceCommands.LegislationServiceCommandResult)new LegislationServiceCommands.ResetFirstProtocolForCustomer
			{
				ReductionProtocolId = 4711,
				Comment = "Ошибка в протоколе",
				CustomerDigitCertificateId = 5
			}.Execute();

			Assert.Null(result.Exception);
			// Whitespace is preserved because the signature digest covers the exact text;
			// reformatting would make CheckSignature fail.
			var document = new XmlDocument { PreserveWhitespace = true };
			document.LoadXml(result.Message);
			var action = (XmlElement)document.SelectSingleNode("/Document[@type='ResetFirstProtocol']/Action[@Id='4711']");
			Assert.Equal("SELLER", action.GetAttribute("role"));
			Assert.Equal("Ошибка в протоколе", action["Comment"].InnerText);
			// The Nonce element must be one the legislation client recorded.
			Assert.Contains(action["Nonce"].OuterXml, LegislationServiceClient.Nonces);
			var signed = new XmlSignatureExtensions.SignedXmlById(document);
			// The first Signature element in the XML-DSig namespace is loaded, and the check
			// covers the document as sent.
			signed.LoadXml((XmlElement)document.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
			Assert.True(signed.CheckSignature());
		}

		[Fact]
		public void ImportMessage_FileWithoutMessage_SavedAsAnError()
		{
			// The XML holds no Message, yet Execute returns no error: the import is saved as an
			// error row, and Result holds its id.
			var result = (ExportServiceCommands.ExportServiceCommandResult)new ExportServiceCommands.ImportMessage("<Answer><Status>Ok</Status></Answer>", "answer.xml").Execute();

			Assert.Null(result.Exception);
			var saved = BaseObject.LoadObject<SynkOOC>((int)result.Result);
			Assert.True(saved.IsError);
			Assert.Contains("ERROR! " + OrderErrorStrings.OIS_WrongXML, saved.Comment);
		}

		[Fact]
		public void RegenerateAndResend_UnknownNotificationIsCountedAndSkipped()
		{
			// One unknown notification id gives a count of 1 and no exception.
			Assert.Equal(1, new ExportServiceCommands.RegenerateAndResend(new[] { 987654 }, "Повторная отправка").Execute());
		}

		[Fact]
		public void Unload_WithReferencedDocuments_SendsTheDocumentsAndTheirReferences()
		{
			SecurityProvider.Provider.AddUser(new SecurityUser { Id = 9101, FullName = "Иванов" });
			CurrentUser.Id = 9101;
			// Document 9102 references 9103, so with references the link lists 9102-9103; without
			// them, only 9102 under a different prefix.
			Entire.Documents.Add(new EntireDocumentModel { EntireId = 9102, ProjectDocuments = new[] { new ProjectDocumentReference { RefId = 9103 } }.ToList() });
			Entire.Documents.Add(new EntireDocumentModel { EntireId = 9103 });

			Assert.Equal("EntirePurchases_9101_9102-9103.zip", new UnloadServiceCommands.GetLinkToZipContractDocuments(9102, includeReferencedDocuments: true).Execute());
			Assert.Equal("PurchasePart162_9101_9102.zip", new UnloadServiceCommands.GetLinkToZipContractDocuments(9102, includeReferencedDocuments: false).Execute());
		}
	}
}
