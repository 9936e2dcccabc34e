using System;
using Order.Common.Documents.Generating;
using Xunit;

namespace Order.Common.Tests
{
	public class DocumentGeneratingTests
	{
		[Fact]
		public void XmlTools_SkipsEmptyValues_AndEscapesText()
		{
			var builder = new XmlTools();
			builder.OpenTag("attachment");
			builder.AppendIfNotEmpty("docDescription", "");
			builder.AppendIfNotEmpty("url", "a&b");
			builder.AppendIfHasValue("date", new DateTime(2024, 3, 5, 14, 30, 0));
			builder.CloseCurrentTag();

			Assert.Equal("<attachment><url>a&amp;b</url><date>2024-03-05T14:30:00</date></attachment>", builder.ToString());
		}

		[Fact]
		public void XmlTools_RefusesToCloseWhenNothingIsOpen()
		{
			Assert.Throws<InvalidOperationException>(() => new XmlTools().CloseCurrentTag());
		}

		[Fact]
		public void GeneratingUtility_ReadsTheDatePictureOfAFieldCode()
		{
			Assert.Equal("dd.MM.yyyy", GeneratingUtility.GetDateTimeFormat("DATE \\@ \"dd.MM.yyyy\""));
			Assert.Null(GeneratingUtility.GetDateTimeFormat("ORDER_PROTOCOL_DATETIME"));
			Assert.Equal(new DateTime(2024, 3, 5, 8, 0, 0), GeneratingUtility.ConvertYkstToMsk(new DateTime(2024, 3, 5, 14, 0, 0)));
		}
	}
}
