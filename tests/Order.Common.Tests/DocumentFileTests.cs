/*
 * Tests how DocumentFile takes data from imported registry XML, copies itself and receives content
 * from services. Import reads the attachment's number, publisher, file id, hash and signature.
 * CopyTo either carries content, signature and virus state, or in re-signing mode drops content
 * and signature and resets the virus state. ServiceFileManager stores content against a file it
 * added, found by file name.
 */
using System;
using System.Text;
using System.Xml;
using ORM.Engine;
using Xunit;

namespace Order.Common.Tests
{
	public class DocumentFileTests
	{
		[Fact]
		public void ImportedPrintForm_SavedWithItsNumberAndRegistryFields()
		{
			var node = new XmlDocument();
			node.LoadXml("<attachment><number>3</number><published_by>OOS</published_by><file_id>3f2504e0-4f89-11d3-9a0c-0305e82c3301</file_id><hash>ABC</hash></attachment>");
			var file = new DocumentFile();
			// The passed file name is trimmed before it is stored as the security name, and the
			// number 3 lands in the Index field.
			file.ImportPrintForm(node.DocumentElement, " protocol.pdf ");
			file.Save();

			var loaded = BaseObject.LoadObject<DocumentFile>(file.ID);
			Assert.Equal(3, loaded.GetValue<int>(DocumentFile.BaseFields.Index));
			Assert.Equal("3f2504e0-4f89-11d3-9a0c-0305e82c3301", loaded.Guid);
			Assert.Equal("OOS", loaded.SystemId);
			Assert.Equal("protocol.pdf", loaded.GetValue<string>(ORM.Engine.Security.BaseSaFields.SecurityName));
		}

		[Fact]
		public void CopyTo_CarriesContentAndImportedSignature()
		{
			var source = ImportedFile(out var signature);
			source.VirusState = VirusState.Файл_проверен_вирусов_нет;
			source.Save();
			// Content is set by file ID after the source was saved, and the call reports success
			// with true.
			Assert.True(new RemoteProcessor().SetContentToDocumentFile(source.ID, Encoding.UTF8.GetBytes("Протокол")));

			var copy = new DocumentFile();
			// Passing false copies content and the imported signature. The copy gets a new Guid
			// and keeps the source's Guid as ExternalGuid, and its registry export embeds the
			// signature in Base64.
			source.CopyTo(copy, false);
			copy.Save();

			var loaded = BaseObject.LoadObject<DocumentFile>(copy.ID);
			Assert.Equal("Протокол", Encoding.UTF8.GetString(loaded.GetContent()));
			Assert.Equal(signature, loaded.Signature);
			Assert.Equal(new Guid(source.Guid), loaded.ExternalGuid);
			Assert.NotEqual(source.Guid, loaded.Guid);
			Assert.Equal(VirusState.Файл_проверен_вирусов_нет.ID, loaded.VirusState.ID);
			Assert.Contains("<signature>" + Convert.ToBase64String(signature) + "</signature>", loaded.Export_to_OOS(true));
		}

		[Fact]
		public void CopyTo_ForResigningLeavesContentAndSignatureOut()
		{
			var source = ImportedFile(out _);
			source.Content = Encoding.UTF8.GetBytes("Протокол");
			source.Save();

			var copy = new DocumentFile();
			// Passing true keeps the hash but leaves content and signature null and marks the copy
			// as not virus-checked.
			source.CopyTo(copy, true);

			Assert.Null(copy.Content);
			Assert.Null(copy.Signature);
			Assert.Equal(source.Hash, copy.Hash);
			Assert.Equal(VirusState.Файл_не_проверен_на_вирусы.ID, copy.VirusState.ID);
		}

		[Fact]
		public void ServiceFileManager_StoresContentWithTheFileItAdded()
		{
			var manager = new ServiceFileManager();
			var file = manager.AddFile("form_" + Guid.NewGuid().ToString("N") + ".doc", string.Empty);

			// Content is matched to the file by its name, which carries a fresh Guid so it differs
			// between runs.
			manager.SaveFileContent(file.FileName, Encoding.UTF8.GetBytes("Форма"), new SecurityContext(new Security.Common.User(Guid.Empty, "Service", string.Empty)));

			var loaded = BaseObject.LoadObject<DocumentFile>(file.ID);
			Assert.Equal("Форма", Encoding.UTF8.GetString(loaded.Content));
			Assert.NotNull(loaded.Guid);
		}

		private static DocumentFile ImportedFile(out byte[] signature)
		{
			// The signature is 16 random bytes from a new Guid, carried in Base64 inside the
			// attachment XML and compared byte for byte after import.
			signature = Guid.NewGuid().ToByteArray();
			var node = new XmlDocument();
			node.LoadXml("<attachment><name>act.txt</name><file_id>" + Guid.NewGuid() + "</file_id><hash>H1</hash><signature>"
				+ Convert.ToBase64String(signature) + "</signature></attachment>");
			var file = new DocumentFile();
			file.ImportFromOOS(node.DocumentElement);
			return file;
		}
	}
}
