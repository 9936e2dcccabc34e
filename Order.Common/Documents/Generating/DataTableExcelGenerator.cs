/*
 * Turns a DataTable into a SpreadsheetML worksheet by filling in the hooks that the base generator
 * calls while it writes the workbook. The base calls ConfigureColumns, then InsertHeaderCells,
 * then InsertDataRows, and each of these walks the same Columns collection in ordinal order, so
 * column definitions, header cells and data cells line up. Header captions come from the optional
 * array, falling back to column names.
 */
using System;
using System.Data;

namespace Order.Common.Documents.Generating
{
    public class DataTableExcelGenerator : BaseExcelGenerator
    {
        private DataTable _objectDataTable;
        /// <summary>
        /// Optional captions indexed by column ordinal; may be null or shorter than the column
        /// count.
        /// </summary>
        private string[] _headerNames;

        protected DataTable ObjectDataTable
        {
            get => _objectDataTable;
            set => _objectDataTable = value;
        }

        protected string[] HeaderNames
        {
            get => _headerNames;
            set => _headerNames = value;
        }

        public DataTableExcelGenerator(string worksheetName, DataTable dataTable)
        {
            ObjectDataTable = dataTable;
            WorksheetName = worksheetName;
        }

        public DataTableExcelGenerator(string worksheetName, DataTable dataTable, string[] headers)
        {
            ObjectDataTable = dataTable;
            WorksheetName = worksheetName;
            HeaderNames = headers;
        }

        protected override void ConfigureColumns()
        {
            // Writes one fixed-width column element per DataColumn; the single-argument overload
            // writes it with autofit turned off.
            foreach (DataColumn column in ObjectDataTable.Columns)
                ConfigureColumn(DefaultColumnWidth);
        }

        /// <summary>
        /// Добавление заголовков колонок
        /// </summary>
        protected override void InsertHeaderCells()
        {
            foreach (DataColumn column in ObjectDataTable.Columns)
            {
                // A caption is used only when the array exists, reaches this ordinal and holds a
                // non-empty string; with two captions, the column at ordinal 2 falls back to its
                // ColumnName.
                if ((HeaderNames != null) && (HeaderNames.Length - 1 >= column.Ordinal) &&
                    !string.IsNullOrEmpty(HeaderNames[column.Ordinal]))
                    InsertDataCell(HeaderNames[column.Ordinal], ExcelDataType.String, ExcelDataStyle.Heading, "");
                else
                    InsertDataCell(column.ColumnName, ExcelDataType.String, ExcelDataStyle.Heading, "");
            }
        }

        protected override void InsertDataRows()
        {
            foreach (DataRow row in ObjectDataTable.Rows)
            {
                ReportStream.Write("<Row>");
                InsertDataCells(row);
                ReportStream.WriteLine("</Row>");
            }
        }

        /// <summary>
        /// Делает вставку типа данных и явного форматирования в зависимости от типа
        /// </summary>
        protected override void InsertDataCells(object objectItem)
        {
            var row = (DataRow)objectItem;

            foreach (DataColumn column in ObjectDataTable.Columns)
            {
                var type = ExcelDataType.String;
                var style = ExcelDataStyle.Default;

                // Integer, double and decimal columns all get MoneyStyle, so an int shows in the
                // Standard number format; float, bool and any other type stay String with Default
                // style.
                if (column.DataType == typeof(byte) ||
                    column.DataType == typeof(short) ||
                    column.DataType == typeof(int) ||
                    column.DataType == typeof(long) ||
                    column.DataType == typeof(double) ||
                    column.DataType == typeof(decimal))
                {
                    type = ExcelDataType.Number;
                    style = ExcelDataStyle.MoneyStyle;
                }
                else if (column.DataType == typeof(DateTime))
                {
                    type = ExcelDataType.DateTime;
                    style = ExcelDataStyle.DateStyle;
                }

                // DBNull is passed as null so the empty default value is written instead of
                // DBNull's text.
                InsertDataCell(row.IsNull(column) ? null : row[column], type, style, "");
            }
        }

    }
}
