// Stand-in for Microsoft Excel's COM interop assembly (Microsoft.Office.Interop.Excel): workbooks and cell values kept in memory; no Excel ProgID is registered.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
	public class Application
	{
		public Application()
		{
			Workbooks = new Workbooks(this);
		}

		public Workbooks Workbooks { get; private set; }

		public Worksheet ActiveSheet { get; internal set; }
	}

	public class Workbooks
	{
		private readonly Application application;

		internal Workbooks(Application application)
		{
			this.application = application;
		}

		/// <summary>
		/// A new workbook has one sheet, which becomes the application's active sheet.
		/// </summary>
		public Workbook Add()
		{
			var workbook = new Workbook();
			application.ActiveSheet = workbook.ActiveSheet;
			return workbook;
		}
	}

	public class Workbook
	{
		public Workbook()
		{
			ActiveSheet = new Worksheet();
		}

		public Worksheet ActiveSheet { get; private set; }
	}

	public class Worksheet
	{
		public Worksheet()
		{
			Cells = new Range();
		}

		public Range Cells { get; private set; }
	}

	public class Range
	{
		private readonly Dictionary<(int, int), object> values = new Dictionary<(int, int), object>();

		/// <summary>
		/// Rows and columns count from 1, as in Excel.
		/// </summary>
		public object this[int row, int column]
		{
			set { values[(row, column)] = value; }
		}
	}
}
