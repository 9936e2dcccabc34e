/*
 * Tests SynkOOC messages exchanged with the registry. The export test builds XML with XmlTools and
 * wraps it in an export that is linked both ways to an earlier message of the same object. An
 * incoming answer with the same IndexID is then matched back to that stored export, and a
 * confirmation is produced for it. Further tests cover renumbering an object's messages and
 * finding the latest saved version of a complaint number.
 */
using System;
using System.Linq;
using System.Xml;
using ORM.Engine;
using Xunit;

namespace Order.Common.Tests
{
	public class RegistryExchangeTests
	{
		[Fact]
		public void Export_AnswerFromTheRegistry_ConfirmedWithTheStoredIndex()
		{
			string objectId = Guid.NewGuid().ToString("N");
			string indexId = "RTS.44." + objectId;
			// The chain writes a declaration and a root "contract" with the export namespaces; the
			// data tag wraps the number, and tags are closed in reverse order of opening.
			XmlTools builder = new XmlTools().AppendXmlDeclaration().OpenTagWithNamespacesForExport("contract");
			builder.OpenDataTag();
			builder.OpenTag("number").AppendContent("Д-17");
			builder.CloseDataTag();
			builder.CloseCurrentTag();
			// The earlier message of the object is linked both ways.
			var earlier = new SynkOOC { IndexID = "RTS.44." + Guid.NewGuid().ToString("N"), ObjectId = objectId };
			earlier.Save();
			// The new SynkOOC supplies the IndexID and ObjectId, and the earlier message becomes
			// its history.
			var export = SynkOOC.CreateExport(builder.ToString(), null, new SynkOOC { IndexID = indexId, ObjectId = objectId }, null, earlier);
			// IndexNum is set before saving; the confirmation later reports it as "3".
			export.IndexNum = 3;
			export.Save();

			var sent = new XmlDocument();
			sent.LoadXml(export.MessageXML);
			Assert.Equal(XmlToolExtensions.ExportNamespace, sent.DocumentElement.NamespaceURI);
			// The root's first child is the data tag, which must carry schemeVersion 4.6.
			Assert.Equal("4.6", ((XmlElement)sent.DocumentElement.FirstChild).GetAttribute("schemeVersion"));
			// Both rows are reloaded from storage, so the history link is checked as saved, in
			// each direction.
			Assert.Contains(earlier, BaseObject.LoadObject<SynkOOC>(export.ID).SynkOOCHistoryIndexIDs.Cast<SynkOOC>());
			Assert.Contains(export, BaseObject.LoadObject<SynkOOC>(earlier.ID).SynkOOCHistoryIndexIDs.Cast<SynkOOC>());

			var answer = new XmlDocument();
			answer.LoadXml("<Synk><Message><Service><IndexID>" + indexId + "</IndexID><Sender>OOS</Sender><Receiver>RTS</Receiver></Service>"
				+ "<MessageType>Active</MessageType><contractInfo schemeVersion=\"4.6\"><number>Д-17</number></contractInfo></Message></Synk>");
			// Create matches the answer to the export by IndexID, so it yields the stored export's
			// ID rather than a new row, and the answer XML replaces its MessageXML.
			SynkOOC imported = SynkOOC.Create(answer);

			Assert.Equal(export.ID, imported.ID);
			Assert.True(imported.IsIncoming);
			Assert.Equal("OOS", imported.Sender);
			Assert.Equal("RTS", imported.Receiver);
			Assert.Contains(earlier, imported.SynkOOCHistoryIndexIDs.Cast<SynkOOC>());
			Assert.Equal(answer.OuterXml, BaseObject.LoadObject<SynkOOC>(export.ID).MessageXML);
			// The single info message takes its id from the IndexID and its name from the element
			// after MessageType.
			InfoMessageNode info = imported.InfoMessages.Single();
			Assert.Equal(indexId, info.Id);
			Assert.Equal("contractInfo", info.Name);

			var confirmation = new XmlDocument();
			// The confirmation reports the ObjectId as Message/ID, while the IndexID and IndexNum
			// go under Service.
			confirmation.LoadXml(imported.ExportСonfirmation());
			Assert.Equal("Ok", confirmation.SelectSingleNode("/Validation/Status").InnerText);
			Assert.Equal(objectId, confirmation.SelectSingleNode("/Validation/Message/ID").InnerText);
			Assert.Equal(indexId, confirmation.SelectSingleNode("/Validation/Message/Service/IndexID").InnerText);
			Assert.Equal("3", confirmation.SelectSingleNode("/Validation/Message/Service/IndexNum").InnerText);
		}

		[Fact]
		public void FixIndexNumbers_RenumbersTheObjectsMessagesAndDropsTheAnswersOfOtherIndexes()
		{
			string objectId = Guid.NewGuid().ToString("N");
			// This other message of the same object has IndexNum 1 and an answer for its own
			// IndexID.
			var other = new SynkOOC { IndexID = "RTS.44.1." + objectId, ObjectId = objectId, IndexNum = 1,
				AnswerXML = "<Synk><Message><Service><IndexID>RTS.44.1." + objectId + "</IndexID><IndexNum>1</IndexNum></Service><MessageType>Active</MessageType></Message></Synk>" };
			other.Save();
			var message = new SynkOOC { IndexID = "RTS.44.2." + objectId, ObjectId = objectId, MessageType = SynkMessageType.New };
			message.Save();

			// Called on the second message, the renumbering also changes the other message of the
			// object: it takes IndexNum 4 and loses its answer.
			message.FixIndexNumbers(4);

			other = BaseObject.LoadObject<SynkOOC>(other.ID);
			Assert.Equal(4, other.IndexNum);
			Assert.Null(other.AnswerXML);
		}

		[Fact]
		public void CurrentComplaint_IsTheLatestVersionOfItsNumber()
		{
			string number = "Ж-" + Guid.NewGuid().ToString("N");
			// Versions are saved as 1, 3, 2, so the result must be the highest version rather than
			// the last one saved; the "-1" number with version 4 differs and is left out.
			foreach (int version in new[] { 1, 3, 2 })
				new OosComplaint { Number = number, Version = version }.Save();
			new OosComplaint { Number = number + "-1", Version = 4 }.Save();

			Assert.Equal(3, OosComplaint.GetCurrentComplaintByNumber(number).Version);
			Assert.Null(OosComplaint.GetCurrentComplaintByNumber(number + "-2"));
		}
	}
}
