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
			file.ImportPrintForm(node.DocumentElement, " protocol.pdf ");
			file.Save();

			var loaded = BaseObject.LoadObject<DocumentFile>(file.ID);
			Assert.Equal(3, loaded.GetValue<int>(DocumentFile.BaseFields.Index));
			Assert.Equal("3f2504e0-4f89-11d3-9a0c-0305e82c3301", loaded.Guid);
			Assert.Equal("OOS", loaded.SystemId);
			Assert.Equal("protocol.pdf", loaded.GetValue<string>(ORM.Engine.Security.BaseSaFields.SecurityName));
		}
	}
}
