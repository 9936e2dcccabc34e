// Stand-in for Microsoft Word's COM interop assembly (Microsoft.Office.Interop.Word): documents kept in memory.
// A document is read from a text file in which a field is written as {code}; it holds its body text, its
// fields and the tables added to it, and is saved back as text (field results in place of the fields, table
// rows as tab-separated cells). No Word ProgID is registered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveOptions { wdDoNotSaveChanges = 0, wdSaveChanges = -1 }
    public enum WdParagraphAlignment { wdAlignParagraphLeft = 0, wdAlignParagraphCenter = 1 }
    public enum WdBorderType { wdBorderTop = -1, wdBorderLeft = -2, wdBorderBottom = -3, wdBorderRight = -4, wdBorderHorizontal = -5, wdBorderVertical = -6 }
    public enum WdLineStyle { wdLineStyleNone = 0, wdLineStyleSingle = 1 }
    public enum WdLineWidth { wdLineWidth050pt = 4, wdLineWidth150pt = 12 }
    public enum WdColor { wdColorAutomatic = -16777216 }

    public class Application
    {
        public Application()
        {
            Documents = new Documents(this);
            Selection = new Selection(this);
        }

        public bool Visible { get; set; }
        public Documents Documents { get; }
        public Document ActiveDocument { get; internal set; }
        public Selection Selection { get; }

        public void Quit(params object[] options)
        {
            Documents.CloseAll();
        }
    }

    public class Documents : IEnumerable<Document>
    {
        private readonly Application _application;
        private readonly List<Document> _documents = new List<Document>();

        internal Documents(Application application) { _application = application; }

        public int Count => _documents.Count;

        /// <summary>Reads the file's text; each {code} in it becomes a field whose result is empty.</summary>
        public Document Open(object fileName, params object[] options)
        {
            var document = new Document(_application);
            document.Load(File.ReadAllText((string)fileName, Encoding.UTF8));
            _documents.Add(document);
            _application.ActiveDocument = document;
            return document;
        }

        public Document Add(params object[] options)
        {
            var document = new Document(_application);
            _documents.Add(document);
            _application.ActiveDocument = document;
            return document;
        }

        internal void Remove(Document document)
        {
            _documents.Remove(document);
            if (_application.ActiveDocument == document) _application.ActiveDocument = _documents.LastOrDefault();
        }

        internal void CloseAll() { foreach (var d in _documents.ToList()) Remove(d); }

        public IEnumerator<Document> GetEnumerator() => _documents.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Document
    {
        internal Document(Application application)
        {
            Application = application;
            Content = new Range(this);
        }

        public Application Application { get; }

        /// <summary>The body: text pieces and fields, in order, and the tables added to it.</summary>
        public Range Content { get; }

        /// <summary>Every field of the document: the body's, then the table cells', 1-based.</summary>
        public Fields Fields => new Fields(Content.AllFields().ToList());

        /// <summary>Every table of the document, 1-based.</summary>
        public Tables Tables => new Tables(Content, Content.AllTables().ToList());

        /// <summary>The last characters: writing their text writes at the current selection.</summary>
        public Characters Characters => new Characters(this);

        internal void Load(string text)
        {
            var position = 0;
            foreach (Match m in Regex.Matches(text, @"\{([^{}]*)\}"))
            {
                Content.Pieces.Add(text.Substring(position, m.Index - position));
                Content.Pieces.Add(new Field(Content, m.Groups[1].Value.Trim()));
                position = m.Index + m.Length;
            }
            Content.Pieces.Add(text.Substring(position));
        }

        public void SaveAs2(object fileName, params object[] options)
        {
            File.WriteAllText((string)fileName, Content.Render(), Encoding.UTF8);
        }

        public void SaveAs(ref object fileName)
        {
            SaveAs2(fileName);
        }

        public void Close(params object[] options)
        {
            Application.Documents.Remove(this);
        }
    }

    /// <summary>
    /// A part of a document: text pieces and fields in order, tables added to it, and the cell or row it
    /// belongs to when it lies in a table.
    /// </summary>
    public class Range
    {
        internal readonly List<object> Pieces = new List<object>();
        internal readonly List<Table> OwnTables = new List<Table>();

        internal Range(Document document) { Document = document; }

        public Document Document { get; }
        internal Cell Cell { get; set; }
        internal Row Row { get; set; }
        internal Table Table { get; set; }

        /// <summary>The text with each field's result in its place; setting it replaces the whole content.</summary>
        public string Text
        {
            get { return Render(); }
            set { Pieces.Clear(); Pieces.Add(value ?? ""); }
        }

        public Range FormattedText { get { return this; } set { Text = value?.Text; } }

        public int Start { get; set; }
        public int End { get; set; }

        public Font Font { get; } = new Font();
        public ParagraphFormat ParagraphFormat { get; } = new ParagraphFormat();

        public Fields Fields => new Fields(AllFields().ToList());
        public Tables Tables => new Tables(this, OwnTables);

        /// <summary>The rows of the range: its own row, the rows of its table, or the rows of its tables.</summary>
        public Rows Rows
        {
            get
            {
                if (Row != null) return new Rows(Row.Table, new List<Row> { Row });
                if (Cell != null) return new Rows(Cell.Row.Table, new List<Row> { Cell.Row });
                if (Table != null) return Table.Rows;
                return new Rows(null, OwnTables.SelectMany(t => t.RowList).ToList());
            }
        }

        /// <summary>The cells of the range: its own cell, or the cells of its row or table.</summary>
        public Cells Cells
        {
            get
            {
                if (Cell != null) return new Cells(new List<Cell> { Cell });
                if (Row != null) return Row.Cells;
                if (Table != null) return new Cells(Table.RowList.SelectMany(r => r.CellList).ToList());
                return new Cells(new List<Cell>());
            }
        }

        public void Select()
        {
            Document.Application.Selection.Range = this;
        }

        public void InsertParagraphAfter()
        {
            Pieces.Add("\r");
        }

        internal IEnumerable<Field> AllFields()
        {
            foreach (var piece in Pieces)
                if (piece is Field f) yield return f;
            if (Row != null)
                foreach (var f in Row.CellList.SelectMany(c => c.Range.AllFields())) yield return f;
            if (Table != null)
                foreach (var f in Table.RowList.SelectMany(r => r.CellList).SelectMany(c => c.Range.AllFields())) yield return f;
            foreach (var f in OwnTables.SelectMany(t => t.RowList).SelectMany(r => r.CellList).SelectMany(c => c.Range.AllFields()))
                yield return f;
        }

        internal IEnumerable<Table> AllTables() => OwnTables;

        internal string Render()
        {
            var text = new StringBuilder();
            if (Row != null) return string.Join("\t", Row.CellList.Select(c => c.Range.Render()));
            if (Table != null) return Table.Render();
            foreach (var piece in Pieces)
                text.Append(piece is Field f ? f.Result.Render() : (string)piece);
            foreach (var table in OwnTables)
                text.Append("\r").Append(table.Render());
            return text.ToString();
        }
    }

    public class Font
    {
        public int Bold { get; set; }
    }

    public class ParagraphFormat
    {
        public WdParagraphAlignment Alignment { get; set; }
    }

    public class Characters
    {
        private readonly Document _document;
        internal Characters(Document document) { _document = document; }

        /// <summary>The selected range (or the document's content when nothing is selected).</summary>
        public Range Last => _document.Application.Selection.Range ?? _document.Content;
    }

    /// <summary>A field: its code and its result, in the range that holds it.</summary>
    public class Field
    {
        private readonly Range _owner;

        internal Field(Range owner, string code)
        {
            _owner = owner;
            Code = new Range(owner.Document);
            Code.Pieces.Add(code);
            Result = new Range(owner.Document) { Cell = owner.Cell };
        }

        public Range Code { get; }
        public Range Result { get; }

        public void Select()
        {
            Result.Select();
        }

        /// <summary>Takes the field (and its result) out of the document.</summary>
        public void Delete()
        {
            _owner.Pieces.Remove(this);
        }
    }

    public class Fields : IEnumerable<Field>
    {
        private readonly List<Field> _fields;
        internal Fields(List<Field> fields) { _fields = fields; }

        public int Count => _fields.Count;
        public Field this[int index] => _fields[index - 1];

        public IEnumerator<Field> GetEnumerator() => _fields.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Tables : IEnumerable<Table>
    {
        private readonly Range _owner;
        private readonly List<Table> _tables;

        internal Tables(Range owner, List<Table> tables) { _owner = owner; _tables = tables; }

        public int Count => _tables.Count;
        public Table this[int index] => _tables[index - 1];

        /// <summary>A new table of numRows x numColumns empty cells at the end of the range.</summary>
        public Table Add(Range range, int numRows, int numColumns, params object[] options)
        {
            var table = new Table(range.Document);
            for (var r = 0; r < numRows; r++) table.AddRow(numColumns, null);
            range.OwnTables.Add(table);
            return table;
        }

        public IEnumerator<Table> GetEnumerator() => _tables.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Table
    {
        internal readonly List<Row> RowList = new List<Row>();
        private readonly Dictionary<WdBorderType, Border> _borders = new Dictionary<WdBorderType, Border>();

        internal Table(Document document)
        {
            Document = document;
            Range = new Range(document) { Table = this };
        }

        public Document Document { get; }
        public Range Range { get; }
        public Rows Rows => new Rows(this, RowList);
        public Columns Columns => new Columns(RowList.Count == 0 ? 0 : RowList.Max(r => r.CellList.Count));
        public Borders Borders => new Borders(_borders);

        /// <summary>The cell at 1-based row and column.</summary>
        public Cell Cell(int row, int column) => RowList[row - 1].CellList[column - 1];

        public void Select() => Range.Select();

        internal Row AddRow(int cells, Row before)
        {
            var row = new Row(this);
            for (var c = 0; c < cells; c++) row.CellList.Add(new Cell(row));
            if (before == null) RowList.Add(row); else RowList.Insert(RowList.IndexOf(before), row);
            return row;
        }

        internal string Render() => string.Join("\r", RowList.Select(r => r.Range.Render()));
    }

    public class Rows : IEnumerable<Row>
    {
        private readonly Table _table;
        private readonly List<Row> _rows;

        internal Rows(Table table, List<Row> rows) { _table = table; _rows = rows; }

        public int Count => _rows.Count;
        public Row this[int index] => _rows[index - 1];
        public Row First => _rows.FirstOrDefault();
        public Row Last => _rows.LastOrDefault();

        /// <summary>A new row before the row of beforeRow (at the end without one), with as many cells as that row.</summary>
        public Row Add(object beforeRow = null)
        {
            var before = (beforeRow as Range)?.Row ?? beforeRow as Row;
            var cells = before != null ? before.CellList.Count : (_table.RowList.LastOrDefault()?.CellList.Count ?? 1);
            return _table.AddRow(cells, before);
        }

        public IEnumerator<Row> GetEnumerator() => _rows.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Row
    {
        internal readonly List<Cell> CellList = new List<Cell>();
        private readonly Dictionary<WdBorderType, Border> _borders = new Dictionary<WdBorderType, Border>();

        internal Row(Table table)
        {
            Table = table;
            Range = new Range(table.Document) { Row = this };
        }

        public Table Table { get; }
        public Range Range { get; }
        public int Index => Table.RowList.IndexOf(this) + 1;
        public int RowIndex => Index;
        public Cells Cells => new Cells(CellList);
        public Rows Rows => new Rows(Table, new List<Row> { this });
        public Borders Borders => new Borders(_borders);

        public void Select() => Range.Select();

        public void Delete() => Table.RowList.Remove(this);
    }

    public class Cells : IEnumerable<Cell>
    {
        private readonly List<Cell> _cells;
        internal Cells(List<Cell> cells) { _cells = cells; }

        public int Count => _cells.Count;
        public Cell this[int index] => _cells[index - 1];

        public IEnumerator<Cell> GetEnumerator() => _cells.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Cell
    {
        internal Cell(Row row)
        {
            Row = row;
            Range = new Range(row.Table.Document) { Cell = this };
        }

        internal Row Row { get; }
        public Range Range { get; }
        public int RowIndex => Row.Index;
        public int ColumnIndex => Row.CellList.IndexOf(this) + 1;

        /// <summary>Splits the cell into numRows x numColumns cells, placed side by side in its row; this cell keeps its content.</summary>
        public void Split(object numRows = null, object numColumns = null)
        {
            var count = (numRows == null ? 1 : Convert.ToInt32(numRows)) * (numColumns == null ? 2 : Convert.ToInt32(numColumns));
            var at = Row.CellList.IndexOf(this) + 1;
            for (var i = 1; i < count; i++) Row.CellList.Insert(at, new Cell(Row));
        }
    }

    public class Columns
    {
        internal Columns(int count) { Count = count; }
        public int Count { get; }
    }

    public class Borders
    {
        private readonly Dictionary<WdBorderType, Border> _borders;
        internal Borders(Dictionary<WdBorderType, Border> borders) { _borders = borders; }

        public Border this[WdBorderType type]
        {
            get
            {
                if (!_borders.TryGetValue(type, out var border)) _borders[type] = border = new Border();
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

    /// <summary>The application's selection: a range, set by Select().</summary>
    public class Selection
    {
        private readonly Application _application;
        internal Selection(Application application) { _application = application; }

        public Range Range { get; internal set; }

        /// <summary>Inserts rows below the selected row (or the last row of the selected table).</summary>
        public void InsertRowsBelow(object numRows = null)
        {
            var row = Range?.Row ?? Range?.Cell?.Row ?? Range?.Table?.RowList.LastOrDefault();
            if (row == null) return;
            var table = row.Table;
            var count = numRows == null ? 1 : Convert.ToInt32(numRows);
            for (var i = 0; i < count; i++)
            {
                var at = table.RowList.IndexOf(row) + 1;
                var added = new Row(table);
                for (var c = 0; c < row.CellList.Count; c++) added.CellList.Add(new Cell(added));
                table.RowList.Insert(at, added);
            }
        }

        /// <summary>Deletes the selected row, or clears the selected text.</summary>
        public void Delete(params object[] options)
        {
            if (Range == null) return;
            if (Range.Row != null) Range.Row.Delete();
            else Range.Text = "";
            Range = null;
        }
    }
}
