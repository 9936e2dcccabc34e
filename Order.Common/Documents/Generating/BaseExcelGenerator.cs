using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text;

namespace Order.Common.Documents.Generating
{
    /// <summary>
    /// Базовый класс для генераторов Excel файлов
    /// </summary>
    [Serializable]
    public abstract class BaseExcelGenerator : IDocumentGenerator
    {
        /// <summary>
        /// Ширина колонки по умолчанию
        /// </summary>
        protected const int DefaultColumnWidth = 150;

        /// <summary>
        /// Поток данных для репорта
        /// </summary>
        protected StreamWriter ReportStream;

        /// <summary>
        /// Временный файл для объединения частей
        /// </summary>
        private string TempFileName;

        /// <summary>
        /// Имя Worksheet
        /// </summary>
        private string _worksheetName;
        public string WorksheetName
        {
            get => _worksheetName;
            set => _worksheetName = value;
        }

        /// <summary>
        /// Типы данных для вставки ячеек
        /// </summary>
        protected enum ExcelDataType
        {
            Number,
            DateTime,
            Boolean,
            String,
            Error
        }

        /// <summary>
        /// Стили для вставки ячеек
        /// </summary>
        protected enum ExcelDataStyle
        {
            Heading,
            Default,
            MoneyStyle,
            DateStyle
        }

        /// <summary>
        /// Инициализирует конфигурирование колонок
        /// </summary>
        protected abstract void ConfigureColumns();

        /// <summary>
        /// Добавляет заголовочные ячейки (шапка таблицы)
        /// </summary>
        protected abstract void InsertHeaderCells();

        /// <summary>
        /// Добавляет строки таблицы
        /// </summary>
        protected abstract void InsertDataRows();

        /// <summary>
        /// Добавляет ячейки таблицы для объекта
        /// </summary>
        /// <param name="objectItem">Объект, для которого будут вставляться ячейки</param>
        protected abstract void InsertDataCells(object objectItem);

        protected BaseExcelGenerator()
        {
            // Each instance gets its own temp file name, so two generators can run at once without
            // sharing a file.
            TempFileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        }

        /// <summary>
        /// Генерирование отчета
        /// </summary>
        public byte[] Generate()
        {
            // A second call on the same instance reuses the same temp path, so the old file is
            // removed before writing again.
            DeleteTempFile();

            var tempFile = File.CreateText(TempFileName);
            ReportStream = tempFile;

            // Вставляем заголовки документа
            InsertDeclaration();
            InsertNamespaces();
            InsertWorkbookOptions();

            // Вставляем стили и данные
            InsertStyles();
            InsertWorksheet();

            // Закрываем
            tempFile.Close();

            // The file is read back as UTF-8 because File.CreateText writes UTF-8, and re-encoding
            // gives the caller plain bytes with no byte order mark, since GetBytes never emits
            // one.
            return Encoding.UTF8.GetBytes(File.ReadAllText(TempFileName, Encoding.UTF8));
        }

        /// <summary>
        /// Удаление временного файла
        /// </summary>
        private void DeleteTempFile()
        {
            if (File.Exists(TempFileName))
                File.Delete(TempFileName);
        }

         // Определение, кодировки, и т.д.
        private void InsertDeclaration()
        {
            ReportStream.WriteLine("<?xml version=\"1.0\"?>");
            ReportStream.WriteLine("<?mso-application progid=\"Excel.Sheet\"?>");
        }

        // Задание типов данных для объявления полей в XLM
        private void InsertNamespaces()
        {
            ReportStream.WriteLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\"");
            ReportStream.WriteLine("xmlns:o=\"urn:schemas-microsoft-com:office:office\"");
            ReportStream.WriteLine("xmlns:x=\"urn:schemas-microsoft-com:office:excel\"");
            ReportStream.WriteLine("xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
        }

        private void InsertWorkbookOptions()
        {
            ReportStream.WriteLine("<ExcelWorkbook xmlns=\"urn:schemas-microsoft-com:office:excel\">");
            ReportStream.WriteLine("<WindowHeight>6135</WindowHeight>");
            ReportStream.WriteLine("<WindowWidth>8445</WindowWidth>");
            ReportStream.WriteLine("<WindowTopX>120</WindowTopX>");
            ReportStream.WriteLine("<WindowTopY>75</WindowTopY>");
            ReportStream.WriteLine("<ProtectStructure>False</ProtectStructure>");
            ReportStream.WriteLine("<ProtectWindows>False</ProtectWindows>");
            ReportStream.WriteLine("</ExcelWorkbook>");
        }


        /// <summary>
        /// Добавляет открывающийся тег стилей, настройки выравнивания и ряд тегов стилей 
        /// </summary>
        protected virtual void InsertStyles()
        {
            ReportStream.WriteLine("<Styles>");

            // Default Style
            ReportStream.WriteLine("<Style ss:ID=\"Default\" ss:Name=\"Normal\">");
            ReportStream.WriteLine("<Alignment ss:Vertical=\"Bottom\"/>");
            ReportStream.WriteLine("<Borders/>");
            ReportStream.WriteLine("<Font/>");
            ReportStream.WriteLine("<Interior/>");
            ReportStream.WriteLine("<NumberFormat/>");
            ReportStream.WriteLine("<Protection/>");
            ReportStream.WriteLine("</Style>");

            // Header Style
            ReportStream.WriteLine("<Style ss:ID=\"Heading\" ss:Name=\"Заголовок\">");
            ReportStream.WriteLine("<Alignment ss:Vertical=\"Bottom\" ss:WrapText=\"1\"/>");
            ReportStream.WriteLine("<Borders>\n <Border ss:Position=\"Bottom\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>\n<Border ss:Position=\"Right\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/></Borders>");
            ReportStream.WriteLine("<Interior ss:Color=\"#EEEEEE\" ss:Pattern=\"Solid\"/>");
            ReportStream.WriteLine("</Style>");

            // Data Style
            ReportStream.WriteLine("<Style ss:ID=\"DefaultData\" ss:Name=\"Данные\">");
            ReportStream.WriteLine("<Alignment ss:Vertical=\"Bottom\"/>");
            ReportStream.WriteLine(
                "<Borders>\n <Border ss:Position=\"Bottom\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/>\n<Border ss:Position=\"Right\" ss:LineStyle=\"Continuous\" ss:Weight=\"1\"/></Borders>");
            ReportStream.WriteLine("<Interior/>");
            ReportStream.WriteLine("</Style>");

            // Money Style
            ReportStream.WriteLine("<Style ss:ID=\"MoneyStyle\" ss:Name=\"Деньги\" ss:Parent=\"DefaultData\">");
            ReportStream.WriteLine("<NumberFormat ss:Format=\"Standard\"/>");
            ReportStream.WriteLine("</Style>");

            // Date Style
            ReportStream.WriteLine("<Style ss:ID=\"DateStyle\" ss:Name=\"Дата\" ss:Parent=\"DefaultData\">");
            ReportStream.WriteLine("<NumberFormat ss:Format=\"Short Date\"/>");
            ReportStream.WriteLine("</Style>");

            ReportStream.WriteLine("</Styles>");
        }

         // Добавляет описание Worksheet и общей информации о документе
         // Также заполняет таблицу данными
        private void InsertWorksheet()
        {
            // The sheet name goes into the attribute unescaped, so it must not hold quotes, angle
            // brackets or ampersands.
            ReportStream.WriteLine("<Worksheet ss:Name=\"{0}\">", WorksheetName);

            InsertTable();

            ReportStream.WriteLine("<WorksheetOptions xmlns=\"urn:schemas-microsoft-com:office:excel\">");
            ReportStream.WriteLine("<Selected/>");
            ReportStream.WriteLine("</WorksheetOptions>");

            ReportStream.WriteLine("</Worksheet>");


            ReportStream.WriteLine("</Workbook>");
        }

        /// <summary>
        /// Определение количества строк и колонок, ширины колонок
        ///  Вызывает ConfigureColumns() от объекта-наследника - полное задание колонок
        ///  После определния таблицы вызывает добавление заголовков и наполнения
        /// </summary>
        private void InsertTable()
        {
            // Steps run in document order, because every part is written straight to the stream
            // and nothing can be inserted later.
            ReportStream.WriteLine("<Table x:FullColumns=\"1\" x:FullRows=\"1\">");

            // Column elements must come before any Row inside a Table, so columns are configured
            // before the header and data rows.
            ConfigureColumns();

            InsertHeaderRow();
            InsertDataRows();

            ReportStream.WriteLine("</Table>");
        }

        /// <summary>
        /// Установка ширины колонок и autofit ширины, если этого пересечения не произошло
        /// </summary>
        protected virtual void ConfigureColumn(int columnWidth)
        {
            ConfigureColumn(columnWidth, false);
        }

        /// <summary>
        /// Установка ширины колонок и autofit ширины, если этого пересечения не произошло
        /// </summary>
        protected void ConfigureColumn(int columnWidth, bool autoFitWidth)
        {
            ReportStream.Write("<Column ss:Width=\"" + columnWidth + "\" ");
            // With AutoFitWidth set to 0, Excel keeps the given width and does not widen the
            // column to fit its content.
            if (!autoFitWidth)
                ReportStream.Write("ss:AutoFitWidth=\"0\" ");
            ReportStream.WriteLine(">");
            ReportStream.WriteLine("</Column>");
        }

        /// <summary>
        /// Добавляет заголовочную строку таблицы и открывает тег строки
        /// </summary>
        private void InsertHeaderRow()
        {
            // The header row height is fixed at 15 points, so wrapped caption text beyond one line
            // may be clipped.
            ReportStream.Write("<Row ss:Height=\"15\">");

            InsertHeaderCells();

            ReportStream.WriteLine("</Row>");
        }

        protected void InsertDataCell(object data, ExcelDataType cellDataType, ExcelDataStyle cellStyle, string defaultValue)
        {
            var typeString = "String";
            // Default names the built-in Normal style, which has no borders, while bordered data
            // cells use DefaultData through MoneyStyle or DateStyle.
            var styleString = "Default";

            // Boolean cells are written as Number, so a bool value in such a cell is written as 1 or 0
            // for Excel to accept the cell.
            if (cellDataType == ExcelDataType.Boolean || cellDataType == ExcelDataType.Number) typeString = "Number";
            if (cellDataType == ExcelDataType.DateTime) typeString = "DateTime";

            if (cellStyle == ExcelDataStyle.Heading) styleString = "Heading";
            if (cellStyle == ExcelDataStyle.MoneyStyle) styleString = "MoneyStyle";
            if (cellStyle == ExcelDataStyle.DateStyle) styleString = "DateStyle";

            string value;
            // A null value becomes the caller's default text, which is written even when the cell
            // type is Number or DateTime.
            if (data == null)
                value = defaultValue;
            else if (data is bool && cellDataType == ExcelDataType.Boolean)
                value = (bool)data ? "1" : "0";
            else if (data is DateTime)
                value = ((DateTime)data).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            else
                value = Convert.ToString(data, CultureInfo.InvariantCulture);
            // SecurityElement.Escape turns characters such as ampersand and angle brackets into
            // entities, so cell text cannot break the XML markup.
            ReportStream.WriteLine("<Cell ss:StyleID=\"{0}\"><Data ss:Type=\"{1}\">{2}</Data></Cell>", styleString, typeString, SecurityElement.Escape(value));
        }
    }
}
