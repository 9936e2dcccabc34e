// Stand-in for Microsoft Word's COM interop assembly (Microsoft.Office.Interop.Word): documents kept in memory as
// paragraphs and tables of text; no Word ProgID is registered. A document file is plain UTF-8 text: one paragraph
// a line, a line starting with '|' is a table row whose cells are separated by '|' (consecutive rows form one
// table), and a field is written {{code}}, its code being also its shown result. SaveAs2 writes the same form.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Word
{
	public enum WdSaveOptions { wdDoNotSaveChanges = 0, wdPromptToSaveChanges = -2, wdSaveChanges = -1 }
	public enum WdBorderType { wdBorderTop = -1, wdBorderLeft = -2, wdBorderBottom = -3, wdBorderRight = -4, wdBorderHorizontal = -5, wdBorderVertical = -6 }
	public enum WdLineWidth { wdLineWidth025pt = 2, wdLineWidth050pt = 4, wdLineWidth075pt = 6, wdLineWidth100pt = 8, wdLineWidth150pt = 12 }
	public enum WdLineStyle { wdLineStyleNone = 0, wdLineStyleSingle = 1 }
	public enum WdColor { wdColorAutomatic = -16777216, wdColorBlack = 0 }
	public enum WdParagraphAlignment { wdAlignParagraphLeft = 0, wdAlignParagraphCenter = 1, wdAlignParagraphRight = 2 }
	public enum WdFieldType { wdFieldEmpty = -1 }

	/// <summary>Text of a paragraph or of a table cell.</summary>
	internal class TextHolder
	{
		public TextHolder(string text, Cell cell = null) { Text = text ?? string.Empty; Cell = cell; }
		public string Text;
		public Cell Cell;
	}

	public class Application
	{
		public Application()
		{
			Documents = new Documents(this);
		}

		public bool Visible { get; set; }
		public Documents Documents { get; private set; }
		public Document ActiveDocument { get; internal set; }
		public Selection Selection { get; internal set; }
		public bool HasQuit { get; private set; }

		public void Quit(object saveChanges = null, object originalFormat = null, object routeDocument = null)
		{
			HasQuit = true;
			ActiveDocument = null;
		}
	}

	public class Documents : IEnumerable<Document>
	{
		private readonly Application _application;
		private readonly List<Document> _documents = new List<Document>();

		internal Documents(Application application) { _application = application; }

		public int Count { get { return _documents.Count; } }

		/// <summary>Reads the file (see the header for its form) into a new active document.</summary>
		public Document Open(object fileName, params object[] options)
		{
			var document = new Document(_application);
			document.Load(File.ReadAllLines((string)fileName, Encoding.UTF8));
			return Activate(document);
		}

		public Document Add(object template = null, params object[] options)
		{
			return Activate(new Document(_application));
		}

		private Document Activate(Document document)
		{
			_documents.Add(document);
			_application.ActiveDocument = document;
			_application.Selection = new Selection(new Range(document));
			return document;
		}

		internal void Remove(Document document)
		{
			_documents.Remove(document);
			if (_application.ActiveDocument == document)
				_application.ActiveDocument = _documents.LastOrDefault();
		}

		public IEnumerator<Document> GetEnumerator() { return _documents.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class Document
	{
		/// <summary>Paragraphs (TextHolder) and tables in document order.</summary>
		internal readonly List<object> Blocks = new List<object>();

		internal Document(Application application) { Application = application; }

		public Application Application { get; private set; }

		internal void Load(IEnumerable<string> lines)
		{
			Table table = null;
			foreach (var line in lines)
			{
				if (line.StartsWith("|"))
				{
					if (table == null)
						Blocks.Add(table = new Table(this));
					var cells = line.Trim().Trim('|').Split('|');
					table.AddRow(table.RowList.Count, cells.Select(c => c.Trim()).ToArray());
				}
				else
				{
					table = null;
					Blocks.Add(new TextHolder(line));
				}
			}
		}

		internal IEnumerable<TextHolder> Holders()
		{
			foreach (var block in Blocks)
			{
				var holder = block as TextHolder;
				if (holder != null)
					yield return holder;
				else
					foreach (var h in ((Table)block).Holders())
						yield return h;
			}
		}

		internal List<Table> TableList { get { return Blocks.OfType<Table>().ToList(); } }

		public Fields Fields { get { return new Fields(this, Holders()); } }
		public Tables Tables { get { return new Tables(this, null); } }
		public Range Content { get { return new Range(this); } }

		/// <summary>The document's characters; Last is the range of its last character.</summary>
		public Characters Characters { get { return new Characters(this); } }

		public bool Closed { get; private set; }

		/// <summary>The text of the document in the file form described in the header.</summary>
		public string Text
		{
			get
			{
				var text = new StringBuilder();
				foreach (var block in Blocks)
				{
					var holder = block as TextHolder;
					if (holder != null)
						text.AppendLine(holder.Text);
					else
						foreach (var row in ((Table)block).RowList)
							text.AppendLine("| " + string.Join(" | ", row.CellList.Select(c => c.Holder.Text)) + " |");
				}
				return text.ToString();
			}
		}

		public void SaveAs2(object fileName, params object[] options)
		{
			File.WriteAllText((string)fileName, Text, Encoding.UTF8);
		}

		public void Close(object saveChanges = null, object originalFormat = null, object routeDocument = null)
		{
			Closed = true;
			Application.Documents.Remove(this);
		}
	}

	public class Characters
	{
		private readonly Document _document;
		internal Characters(Document document) { _document = document; }

		public int Count { get { return _document.Holders().Sum(h => h.Text.Length); } }

		/// <summary>The last character of the last paragraph or cell (an empty range when the document is empty).</summary>
		public Range Last
		{
			get
			{
				var holder = _document.Holders().LastOrDefault();
				if (holder == null)
					_document.Blocks.Add(holder = new TextHolder(string.Empty));
				return new Range(_document, holder, true);
			}
		}
	}

	/// <summary>
	/// A part of a document: the whole document, a paragraph or cell, a row, a table, a field or the
	/// last character of a paragraph.
	/// </summary>
	public class Range
	{
		private readonly Document _document;
		private readonly TextHolder _holder;
		private readonly bool _lastCharacter;
		private Font _font;
		private ParagraphFormat _paragraphFormat;

		internal Range(Document document) { _document = document; }
		internal Range(Document document, TextHolder holder, bool lastCharacter = false) { _document = document; _holder = holder; _lastCharacter = lastCharacter; }
		internal Range(Row row) { _document = row.Table.Document; Row = row; }
		internal Range(Table table) { _document = table.Document; Table = table; }
		internal Range(Field field) { _document = field.Document; Field = field; _holder = field.Holder; }

		internal Row Row { get; private set; }
		internal Table Table { get; private set; }
		internal Field Field { get; private set; }
		internal Document Document { get { return _document; } }

		internal IEnumerable<TextHolder> Holders()
		{
			if (_holder != null) return new[] { _holder };
			if (Row != null) return Row.CellList.Select(c => c.Holder);
			if (Table != null) return Table.Holders();
			return _document.Holders();
		}

		/// <summary>Cells are joined by tabs, paragraphs and rows by "\r"; a cell's text ends with the end-of-cell mark "\r\a", which is not written.</summary>
		public string Text
		{
			get
			{
				if (Field != null) return Field.CodeText;
				if (_lastCharacter) return _holder.Text.Length == 0 ? string.Empty : _holder.Text.Substring(_holder.Text.Length - 1);
				if (_holder != null) return _holder.Cell != null ? _holder.Text + "\r\a" : _holder.Text;
				if (Row != null) return string.Join("\t", Row.CellList.Select(c => c.Holder.Text));
				if (Table != null) return string.Join("\r", Table.RowList.Select(r => new Range(r).Text));
				return _document.Text;
			}
			set
			{
				value = value ?? string.Empty;
				if (_holder != null && _holder.Cell != null && value.EndsWith("\r\a")) value = value.Substring(0, value.Length - 2);
				if (Field != null) { Field.Replace(value); return; }
				if (_lastCharacter) { _holder.Text = _holder.Text.Length == 0 ? value : _holder.Text.Substring(0, _holder.Text.Length - 1) + value; return; }
				var holders = Holders().ToList();
				for (int i = 0; i < holders.Count; i++)
					holders[i].Text = i == 0 ? value : string.Empty;
			}
		}

		public Range FormattedText { get { return this; } }

		public int Start { get; set; }
		public int End { get; set; }

		public Fields Fields { get { return new Fields(_document, Holders()); } }

		public Cells Cells
		{
			get
			{
				if (Row != null) return new Cells(Row.CellList);
				if (Table != null) return new Cells(Table.RowList.SelectMany(r => r.CellList).ToList());
				return new Cells(Holders().Where(h => h.Cell != null).Select(h => h.Cell).ToList());
			}
		}

		public Rows Rows
		{
			get
			{
				if (Row != null) return new Rows(new List<Row> { Row });
				if (Table != null) return new Rows(Table.RowList);
				return new Rows(Holders().Where(h => h.Cell != null).Select(h => h.Cell.Row).Distinct().ToList());
			}
		}

		public Tables Tables { get { return new Tables(_document, this); } }

		public Font Font { get { return _font ?? (_font = new Font()); } }
		public ParagraphFormat ParagraphFormat { get { return _paragraphFormat ?? (_paragraphFormat = new ParagraphFormat()); } }

		public void Select()
		{
			_document.Application.Selection = new Selection(this);
		}

		/// <summary>Adds an empty paragraph after the paragraph, or after the table, of this range.</summary>
		public void InsertParagraphAfter()
		{
			_document.Blocks.Insert(BlockIndex() + 1, new TextHolder(string.Empty));
		}

		/// <summary>The index of the block (paragraph or table) holding the start of this range.</summary>
		internal int BlockIndex()
		{
			var table = Table ?? (Row != null ? Row.Table : null);
			var holder = _holder ?? Holders().FirstOrDefault();
			if (table == null && holder != null && holder.Cell != null)
				table = holder.Cell.Row.Table;
			if (table != null)
				return _document.Blocks.IndexOf(table);
			return holder == null ? _document.Blocks.Count - 1 : _document.Blocks.IndexOf(holder);
		}

		public void Delete()
		{
			Text = string.Empty;
		}
	}

	public class Font { public int Bold { get; set; } }
	public class ParagraphFormat { public WdParagraphAlignment Alignment { get; set; } }

	public class Selection
	{
		internal Selection(Range range) { Range = range; }

		public Range Range { get; private set; }

		/// <summary>Adds empty rows (as many cells as the selected row) below the selected row.</summary>
		public void InsertRowsBelow(object numRows)
		{
			var row = Range.Rows.Count == 0 ? null : Range.Rows.Last;
			if (row == null)
				throw new InvalidOperationException("The selection is not in a table");
			var count = Convert.ToInt32(numRows);
			for (int i = 0; i < count; i++)
				row.Table.AddRow(row.Index, new string[row.CellList.Count]);
		}

		/// <summary>Deletes the selected rows or table, else the selected text.</summary>
		public void Delete()
		{
			if (Range.Row != null)
				Range.Row.Delete();
			else if (Range.Table != null)
				Range.Document.Blocks.Remove(Range.Table);
			else
				Range.Text = string.Empty;
		}
	}

	/// <summary>A field {{code}} of a paragraph or cell; the first such text there is the field.</summary>
	public class Field
	{
		internal Field(TextHolder holder, string code, Document document) { Holder = holder; CodeText = code; Document = document; }

		internal TextHolder Holder { get; private set; }
		internal string CodeText { get; private set; }
		internal Document Document { get; private set; }

		private string Marker { get { return "{{" + CodeText + "}}"; } }

		/// <summary>The field's shown text; setting it replaces the field by the text.</summary>
		public Range Result { get { return new Range(this); } }

		/// <summary>The field's code (the same text as its result).</summary>
		public Range Code { get { return new Range(this); } }

		internal void Replace(string text)
		{
			var at = Holder.Text.IndexOf(Marker, StringComparison.Ordinal);
			if (at >= 0)
				Holder.Text = Holder.Text.Substring(0, at) + text + Holder.Text.Substring(at + Marker.Length);
		}

		/// <summary>Replaces the field by its result text.</summary>
		public void Unlink() { Replace(CodeText); }

		/// <summary>Removes the field and its text.</summary>
		public void Delete() { Replace(string.Empty); }
	}

	public class Fields : IEnumerable
	{
		private static readonly Regex FieldPattern = new Regex(@"\{\{(.*?)\}\}");
		private readonly List<Field> _fields;

		internal Fields(Document document, IEnumerable<TextHolder> holders)
		{
			_fields = holders.SelectMany(h => FieldPattern.Matches(h.Text).Cast<Match>()
				.Select(m => new Field(h, m.Groups[1].Value, document))).ToList();
		}

		public int Count { get { return _fields.Count; } }

		/// <summary>Fields count from 1, as in Word.</summary>
		public Field this[int index] { get { return _fields[index - 1]; } }

		/// <summary>Puts a field of the given code at the end of the range's (first) paragraph or cell.</summary>
		public Field Add(Range range, object type = null, object text = null, object preserveFormatting = null)
		{
			var holder = range.Holders().First();
			holder.Text += "{{" + text + "}}";
			return new Field(holder, (string)text, range.Document);
		}

		public IEnumerator GetEnumerator() { return _fields.GetEnumerator(); }
	}

	public class Tables : IEnumerable
	{
		private readonly Document _document;
		private readonly Range _range;

		internal Tables(Document document, Range range) { _document = document; _range = range; }

		private List<Table> List
		{
			get
			{
				if (_range == null) return _document.TableList;
				var holders = _range.Holders().ToList();
				return _document.TableList.Where(t => t.Holders().Any(holders.Contains)).ToList();
			}
		}

		public int Count { get { return List.Count; } }

		/// <summary>Tables count from 1, as in Word.</summary>
		public Table this[int index] { get { return List[index - 1]; } }

		/// <summary>Inserts an empty table of the given size after the paragraph or table of the range.</summary>
		public Table Add(Range range, int numRows, int numColumns, object defaultTableBehavior = null, object autoFitBehavior = null)
		{
			var table = new Table(_document);
			for (int i = 0; i < numRows; i++)
				table.AddRow(i, new string[numColumns]);
			_document.Blocks.Insert(range.BlockIndex() + 1, table);
			return table;
		}

		public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
	}

	public class Table
	{
		internal readonly List<Row> RowList = new List<Row>();
		private readonly Borders _borders = new Borders();

		internal Table(Document document) { Document = document; }

		internal Document Document { get; private set; }

		internal IEnumerable<TextHolder> Holders() { return RowList.SelectMany(r => r.CellList.Select(c => c.Holder)); }

		/// <summary>Inserts a row of the given cell texts at the zero-based position.</summary>
		internal Row AddRow(int position, string[] cells)
		{
			var row = new Row(this);
			foreach (var text in cells)
				row.CellList.Add(new Cell(row, text));
			RowList.Insert(Math.Min(position, RowList.Count), row);
			return row;
		}

		public Rows Rows { get { return new Rows(RowList, this); } }
		public Columns Columns { get { return new Columns(RowList.Count == 0 ? 0 : RowList.Max(r => r.CellList.Count)); } }
		public Range Range { get { return new Range(this); } }
		public Borders Borders { get { return _borders; } }

		/// <summary>Rows and columns count from 1.</summary>
		public Cell Cell(int row, int column) { return RowList[row - 1].CellList[column - 1]; }
	}

	public class Columns
	{
		internal Columns(int count) { Count = count; }
		public int Count { get; private set; }
	}

	public class Rows : IEnumerable
	{
		private readonly List<Row> _rows;
		private readonly Table _table;

		internal Rows(List<Row> rows, Table table = null) { _rows = rows; _table = table; }

		public int Count { get { return _rows.Count; } }

		/// <summary>Rows count from 1.</summary>
		public Row this[int index] { get { return _rows[index - 1]; } }
		public Row First { get { return _rows.First(); } }
		public Row Last { get { return _rows.Last(); } }

		/// <summary>Adds an empty row (as many cells as the row it goes before) before the row of the range, or at the end.</summary>
		public Row Add(object beforeRow = null)
		{
			var table = _table ?? _rows.First().Table;
			var before = beforeRow is Range ? ((Range)beforeRow).Rows.First : beforeRow as Row;
			var cells = (before ?? table.RowList.Last()).CellList.Count;
			return table.AddRow(before == null ? table.RowList.Count : before.Index - 1, new string[cells]);
		}

		public IEnumerator GetEnumerator() { return _rows.ToList().GetEnumerator(); }
	}

	public class Row
	{
		internal readonly List<Cell> CellList = new List<Cell>();
		private readonly Borders _borders = new Borders();

		internal Row(Table table) { Table = table; }

		internal Table Table { get; private set; }

		/// <summary>The row's position in its table, from 1.</summary>
		public int Index { get { return Table.RowList.IndexOf(this) + 1; } }
		public int RowIndex { get { return Index; } }
		public Range Range { get { return new Range(this); } }
		public Cells Cells { get { return new Cells(CellList); } }
		public Rows Rows { get { return new Rows(new List<Row> { this }, Table); } }
		public Borders Borders { get { return _borders; } }

		public void Select() { Range.Select(); }
		public void Delete() { Table.RowList.Remove(this); }
	}

	public class Cells : IEnumerable
	{
		private readonly List<Cell> _cells;
		internal Cells(List<Cell> cells) { _cells = cells; }

		public int Count { get { return _cells.Count; } }

		/// <summary>Cells count from 1.</summary>
		public Cell this[int index] { get { return _cells[index - 1]; } }

		public IEnumerator GetEnumerator() { return _cells.ToList().GetEnumerator(); }
	}

	public class Cell
	{
		internal Cell(Row row, string text) { Row = row; Holder = new TextHolder(text, this); }

		internal Row Row { get; private set; }
		internal TextHolder Holder { get; private set; }

		public Range Range { get { return new Range(Row.Table.Document, Holder); } }
		public int RowIndex { get { return Row.Index; } }
		public int ColumnIndex { get { return Row.CellList.IndexOf(this) + 1; } }

		/// <summary>
		/// Splits the cell into numColumns cells of its row, or into numRows rows: the new cells are
		/// empty and come after it (the new rows below have empty cells).
		/// </summary>
		public void Split(object numRows, object numColumns)
		{
			int rows = Convert.ToInt32(numRows), columns = Convert.ToInt32(numColumns);
			var at = Row.CellList.IndexOf(this);
			for (int i = 1; i < columns; i++)
				Row.CellList.Insert(at + i, new Cell(Row, string.Empty));
			for (int i = 1; i < rows; i++)
				Row.Table.AddRow(Row.Index - 1 + i, new string[Row.CellList.Count]);
		}
	}

	public class Borders
	{
		private readonly Dictionary<WdBorderType, Border> _borders = new Dictionary<WdBorderType, Border>();

		public Border this[WdBorderType type]
		{
			get
			{
				Border border;
				if (!_borders.TryGetValue(type, out border))
					_borders[type] = border = new Border();
				return border;
			}
		}
	}

	public class Border
	{
		public WdLineStyle LineStyle { get; set; }
		public WdLineWidth LineWidth { get; set; }
		public WdColor Color { get; set; }
	}
}
