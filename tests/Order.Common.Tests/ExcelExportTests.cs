/*
 * Tests tabular export. DataTableExcelGenerator writes a spreadsheet XML document with one header
 * row and one row per data row. ExcelExporter answers with a message instead of a file when the
 * spreadsheet application is not installed.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Order.Common.Documents.Generating;
using Order.Common.Utils;
using Xunit;

namespace Order.Common.Tests
{
	public class ExcelExportTests
	{
		private static DataTable Table()
		{
			var table = new DataTable();
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Sum", typeof(decimal));
			table.Columns.Add("Date", typeof(DateTime));
			table.Rows.Add("ООО \"Рога & копыта\"", 1234.5m, new DateTime(2020, 3, 1));
			table.Rows.Add(null, 7m, DBNull.Value);
			return table;
		}

		[Fact]
		public void DataTableExcelGenerator_WritesSpreadsheetMlRows()
		{
			// Header texts replace column names by position. The empty text for Sum and the
			// missing entry for Date both fall back to the column name.
			byte[] bytes = new DataTableExcelGenerator("Лоты", Table(), new[] { "Участник", "" }).Generate();

			XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
			var rows = XDocument.Parse(Encoding.UTF8.GetString(bytes)).Descendants(ss + "Row")
				.Select(r => r.Elements(ss + "Cell").Select(c => c.Element(ss + "Data").Attribute(ss + "Type").Value + ":" + c.Value).ToArray())
				.ToArray();

			Assert.Equal(new[] { "String:Участник", "String:Sum", "String:Date" }, rows[0]);
			// Cell types follow column types: Number for decimals and DateTime in ISO form for
			// dates. A null or DBNull value becomes an empty cell of its column's type. Quotes and
			// the ampersand come back intact through XML escaping.
			Assert.Equal(new[] { "String:ООО \"Рога & копыта\"", "Number:1234.5", "DateTime:2020-03-01T00:00:00" }, rows[1]);
			Assert.Equal(new[] { "String:", "Number:7", "DateTime:" }, rows[2]);
		}

		[Fact]
		public void ExcelExporter_WithoutExcel_AnswersNotInstalled()
		{
			string answer = ExcelExporter.Export(new[] { "Участник" }, new[] { "Name" }, Table());

			Assert.StartsWith("Не установлен Microsoft Office Excel", answer);
		}
	}
}
