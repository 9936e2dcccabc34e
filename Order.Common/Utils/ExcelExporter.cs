/*
 * Writes a DataTable into a new Excel workbook through COM interop and reports the outcome as a
 * string: null on success, otherwise a message for the user. Export first asks GetTypeFromProgID
 * whether Excel is registered; if not, it returns the not-installed text without touching COM,
 * otherwise it fills the active sheet inside a try block so failures come back as error text.
 */
#region Usings

using System;
using System.Data;
using Application = Microsoft.Office.Interop.Excel.Application;

#endregion

namespace Order.Common.Utils
{
    /// <summary>
    /// Экспорт таблиц в excel
    /// </summary>
    public static class ExcelExporter
    {
        #region String fragments

        private static string TryToExportToExcel;
        private static string ExportErrorLabel;
        private static string NonExcelExportLabel;
        private static string ExcelNotInstalled;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        static ExcelExporter()
        {
            TryToExportToExcel = "Не удалось выполнить экспорт в Excel! Обратитесь к системному администратору.";
            ExportErrorLabel = "Error: ";
            NonExcelExportLabel = "Экспорт не выполнен!";
            ExcelNotInstalled = "Не установлен Microsoft Office Excel. Обратитесь к системному администратору.";
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Экспортирует заданный в параметрах DataTable в excel
        /// </summary>
        /// <param name="columnHeaders"></param>
        /// <param name="columnNames"></param>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public static string Export(string[] columnHeaders, string[] columnNames, DataTable dataTable)
        {
            Type excelApplicationType = null;
            // A null type, whether the ProgID is unregistered or the runtime lacks COM activation,
            // skips to the not-installed message at the end.
            if (null != (excelApplicationType = GetTypeFromProgID("Excel.Application")))
            {
                try
                {
                    // Create new Excel application instance
                    Application excelApplication = Activator.CreateInstance(Type.GetTypeFromProgID("Excel.Application")) 
                    as Application;

                    // Create new workbook
                    excelApplication.Workbooks.Add();

                    // Get active list
                    var sheet = excelApplication.ActiveSheet;

                    // Create column headers
                    int columnCount = 1;
                    foreach (string columnHeader in columnHeaders)
                    {
                        // Excel cells are 1-based, so headers fill row 1 from column 1; three
                        // headers land in A1, B1 and C1.
                        sheet.Cells[1, columnCount] = columnHeader;
                        ++columnCount;
                    }

                    // Create data
                    int rowCount = 2;
                    foreach (DataRow dataRow in dataTable.Rows)
                    {
                        columnCount = 1;
                        // Names are matched to headers by position, so the n-th column name fills
                        // the column under the n-th header.
                        foreach (string columnName in columnNames)
                        {
                            // A name absent from the table throws here and returns as an "Error: "
                            // message; DBNull values are written as empty text.
                            sheet.Cells[rowCount, columnCount] = dataRow[columnName].ToString();
                            ++columnCount;
                        }
                        // Table row i lands on sheet row i + 2, just under the headers.
                        ++rowCount;
                    }
                }
                catch (Exception exception)
                {
                    return ExportErrorLabel + exception.Message;
                }

                return null;
            }

            return ExcelNotInstalled;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Type.GetTypeFromProgID gives null for a ProgID that is not registered; a runtime
        /// without COM activation (Mono) throws instead, which means the same here.
        /// </summary>
        private static Type GetTypeFromProgID(string progID)
        {
            try
            {
                return Type.GetTypeFromProgID(progID);
            }
            catch (NotImplementedException)
            {
                // Only NotImplementedException becomes null; other exceptions from the lookup
                // propagate out of Export, whose call sits outside the try block.
                return null;
            }
        }

        #endregion
    }
}
