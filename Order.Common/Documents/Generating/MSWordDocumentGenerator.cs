using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ORM.Engine;
using Microsoft.Office.Interop.Word;
using Field = Order.Common.Documents.Generating.Field;

namespace Order.Common.Documents.Generating
{
    //Генератор документов
    [Serializable]
    public abstract partial class MSWordDocumentGenerator : IDocumentGenerator
    {
        [NonSerialized]
        private WordLogger _wordLogger;

        [NonSerialized]
        private Application _oWordApp = null;
        [NonSerialized]
        private Document _oWordDoc = null;
        
        //Вспомогательные объекты MSWord
        [NonSerialized]
        private object oMissing = System.Reflection.Missing.Value;
        [NonSerialized]
        private object oTrue = true;
        [NonSerialized]
        private object oFalse = false;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="templatePrimaryKey">Идентификатор MSWord-шаблона документа.</param>
        /// <param name="dataObjectPrimaryKey">Идентификатор объекта доменной модели, по которому генерируется документ.</param>
        public MSWordDocumentGenerator(object templatePrimaryKey, object dataObjectPrimaryKey)
        {
            TemplatePrimaryKey = templatePrimaryKey;
            DataObjectPrimaryKey = dataObjectPrimaryKey;
        }
    
        //Поля
        [NonSerialized]
        private IEnumerable<Field> _SingleFields;
        [NonSerialized]
        private IEnumerable<TableFields> _TableFields;
        [NonSerialized]
        private IEnumerable<TableRepeater> _TableRepeaters;
        [NonSerialized]
        private IEnumerable<Field> _FixedTableFields;

        private object _template;
        private object _dataObject;

        //Свойства
        /// <summary>
        /// Приложение MS Word.
        /// </summary>
        protected Application oWordApp
        {
            get { return _oWordApp; }
            private set { _oWordApp = value; }
        }

        /// <summary>
        /// Обрабатываемый документ MS Word.
        /// </summary>
        protected Document oWordDoc
        {
            get { return _oWordDoc; }
            private set { _oWordDoc = value; }
        }

        /// <summary>
        /// Идентификатор MSWord-шаблона документа.
        /// </summary>
        protected object TemplatePrimaryKey { get; private set; }

        /// <summary>
        /// Шаблон документа.
        /// </summary>
        protected DocumentTemplate Template
        {
            get { return _template as DocumentTemplate; }
        }

        /// <summary>
        /// Идентификатор объекта доменной модели, по которому генерируется документ.
        /// </summary>
        protected object DataObjectPrimaryKey { get; private set; }

        /// <summary>
        /// Объект доменной модели, по которому генерируется документ.
        /// </summary>
        protected BaseObject DataObject
        {
            get { return _dataObject as BaseObject; }
        }

        /// <summary>
        /// Поля, которые относятся не к таблицам.
        /// </summary>
        protected IEnumerable<Field> SingleFields
        {
            get { return _SingleFields ?? (_SingleFields = CreateSingleFields()); }
        }

        /// <summary>
        /// Поля, которые входят в таблицы.
        /// </summary>
        protected IEnumerable<TableFields> TableFields
        {
            get { return _TableFields ?? (_TableFields = CreateTableFields()); }
        }

        /// <summary>
        /// Репитеры таблиц.
        /// </summary>
        protected IEnumerable<TableRepeater> TableRepeaters
        {
            get { return _TableRepeaters ?? (_TableRepeaters = CreateTableRepeaters()); }
        }

        /// <summary>
        /// Статические поля таблиц.
        /// </summary>
        protected IEnumerable<Field> FixedTableFields
        {
            get { return _FixedTableFields ?? (_FixedTableFields = CreateFixedTableFields()); }
        }

        //Методы
        /// <summary>
        /// Создает набор полей, которые относятся не к таблицам.
        /// </summary>
        /// <returns>Сформированный набор полей, которые относятся не к таблицам.</returns>
        protected virtual partial IEnumerable<Field> CreateSingleFields();
        
        /// <summary>
        /// Создает набор полей, которые входят в таблицы.
        /// </summary>
        /// <returns>Сформированный набор полей, которые входят в таблицы.</returns>
        protected virtual partial IEnumerable<TableFields> CreateTableFields();
        
        /// <summary>
        /// Создает набор репитеров таблиц.
        /// </summary>
        /// <returns>Сформированный набор репитеров таблиц.</returns>
        protected virtual partial IEnumerable<TableRepeater> CreateTableRepeaters();

        /// <summary>
        /// Генерирует MS Word документ.
        /// </summary>
        public byte[] Generate()
        {
            //Выбираем шаблон документа
            var documentTemplate = SelectDocumentTemplate(TemplatePrimaryKey);
            // Returns null without starting Word when no template is selected.
            if (documentTemplate == null)
                return null;
            _template = documentTemplate;
            //Выбираем объект доменной модели
            _dataObject = SelectDataObject(DataObjectPrimaryKey);
            //Создаем и открываем файл шаблона
            OpenDocument(Template.File);
            try
            {
                //Выполняем действия перед заполнением таблиц
                BeforeFillTableFields();
                //Создаем репитеры таблиц
                CreateAndFillTableRepeaters();
                //Заполняем таблицы значениями полей
                FillTableFields();
                //Заполняем статические поля, найденные не в таблицах
                FillFixedTableFields();
                //Выполняем действия после заполнения таблиц
                AfterFillTableFields();
                //Выполняем действия перед заполенением статических полей
                BeforeFillSingleFields();
                //Заполняем поля, найденные не в таблицах
                FillSingleFields();
                //Заполняем статические поля разделенные на несколько ячеек таблицы
                FillSplitFields();
                //Выполняем действия после заполенения статических полей
                AfterfillSingleFields();
                //Удаляем все найденные поля
                DeleteAllFields();
                // The document is saved under the template title in the working directory (given
                // to Word as a full path), read back in full and then deleted, so the file exists
                // only for the duration of this call.
                DocumentSaveAs(System.IO.Path.GetFullPath(Template.Title));
                //Закрываем файл документа
                CloseDocument();
            }
            finally
            {
                //Закрываем MS Word, и при ошибке заполнения тоже
                QuiteApplication();
            }
            //Возвращаем полученный документ
            var ret = File.ReadAllBytes(Template.Title);
            File.Delete(Template.Title);
            return ret;
        }

        /// <summary>
        /// Создает набор статических полей таблиц.
        /// </summary>
        /// <returns>Сформированный набор статических полей таблиц.</returns>
        protected virtual IEnumerable<Field> CreateFixedTableFields()
        {
            return Enumerable.Empty<Field>();
        }

        /// <summary>
        /// Вставляет таблицу на место поля шаблона.
        /// </summary>
        /// <param name="field">Поле, для которого создается таблица.</param>
        /// <param name="mswordField">Поле шаблона, на место которого вставляется таблица.</param>
        protected virtual void InsertTable(Field field, Microsoft.Office.Interop.Word.Field mswordField)
        {
            // The table has one row with a cell for each field of a split field (for another field, the field
            // itself); each cell holds its field's template field, filled afterwards like any other.
            var splitField = field as SplitField;
            var fields = splitField != null ? splitField.Fields : new List<Field> { field };
            Range range = mswordField.Result;
            mswordField.Delete();
            Table table = range.Tables.Add(range, 1, fields.Count);
            for (int i = 0; i < fields.Count; i++)
                oWordDoc.Fields.Add(table.Cell(1, i + 1).Range, WdFieldType.wdFieldEmpty, fields[i].FindString, false);
        }

        /// <summary>
        /// Действия перед заполнением таблиц.
        /// </summary>
        protected virtual void BeforeFillTableFields()
        {
        }

        /// <summary>
        /// Действия после заполнения таблиц.
        /// </summary>
        protected virtual void AfterFillTableFields()
        {
        }

        /// <summary>
        /// Действия перед заполнением статических полей.
        /// </summary>
        protected virtual void BeforeFillSingleFields()
        {
        }

        /// <summary>
        /// Действия после заполнения статических полей.
        /// </summary>
        protected virtual void AfterfillSingleFields()
        {
        }

        /// <summary>
        /// Выбирает шаблон документа.
        /// </summary>
        /// <param name="primaryKey">Идентификатор шаблона.</param>
        /// <returns>Шаблон документа.</returns>
        protected virtual DocumentTemplate SelectDocumentTemplate(object primaryKey)
        {
            return primaryKey == null ? null : BaseObject.LoadObject<DocumentTemplate>(Convert.ToInt32(primaryKey));
        }

        /// <summary>
        /// Открывает MS WORD шаблон составляемого документа.
        /// </summary>
        /// <param name="file_name">Спаолный путь к файлу шаблона.</param>
        private void OpenDocument(string file_name)
        {
            CreateApplication();
            oWordApp.Documents.Open(file_name, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing,
                                    oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing,
                                    oMissing);
            oWordDoc = oWordApp.ActiveDocument;
        }

        /// <summary>
        /// Закрывает файл документа.
        /// </summary>
        private void CloseDocument()
        {
            oWordDoc.Close(WdSaveOptions.wdDoNotSaveChanges,null,null);
        }

        /// <summary>
        /// Осуществляет сохранение документа под указанным именем.
        /// </summary>
        /// <param name="file_name">Имя в которое будет сохранен документ.</param>
        private void DocumentSaveAs(string file_name)
        {
            oWordDoc.SaveAs2(file_name);
        }
        
        /// <summary>
        /// Открывает MS WORD для работы с документом.
        /// </summary>
        private void CreateApplication()
        {
            _oWordApp = new Application {Visible = false};
        }

        /// <summary>
        /// Закрывает MS WORD.
        /// </summary>
        private void QuiteApplication()
        {
            oWordApp.Quit(WdSaveOptions.wdDoNotSaveChanges,oMissing,oMissing);
        }

        /// <summary>
        /// Удаляет все найденные в шаблоне поля.
        /// </summary>
        private void DeleteAllFields()
        {
            // Fields are walked from last to first because Unlink removes each field from the
            // collection; a forward loop would skip every other field.
            for (int i = oWordDoc.Fields.Count; i > 0; i--)
            {
                var f = oWordDoc.Fields[i];
                f.Unlink();
            }
        }

        /// <summary>
        /// Поиск в наборе полей поля модели соответствующего найденному полю шаблона.
        /// </summary>
        /// <param name="mswordfield">Обрабатываемое поле шаблона.</param>
        /// <param name="singleFieldCollection">Набор полей модели.</param>
        /// <returns>Поле модели соответствующее обрабатываемому полю шаблона.</returns>
        private Field GetMatchedField(Microsoft.Office.Interop.Word.Field mswordfield,IEnumerable<Field> singleFieldCollection)
        {
            return singleFieldCollection.FirstOrDefault(singleField => 
                singleField.FindString == mswordfield.Result.Text);
        }

        /// <summary>
        /// Поиск в наборе полей таблиц поля относящегося к таблице в соответствии с найденным в шаблоне полем
        /// ограничивающим строку таблицы.
        /// </summary>
        /// <param name="mswordfield">Обрабатываемое поле шаблона.</param>
        /// <param name="tableFieldsCollection">Набор полей таблицы модели.</param>
        /// <returns>Поле модели соответствующее обрабатываемому полю ограничивающему строку таблицы.</returns>
        private TableFields GetMatchedRowMarkerField(Microsoft.Office.Interop.Word.Field mswordfield, IEnumerable<TableFields> tableFieldsCollection)
        {
            return tableFieldsCollection.FirstOrDefault(f => f.FindString == mswordfield.Result.Text);
        }

        /// <summary>
        /// Находит в шаблоне соотвествующую обрабатываемому полю таблицу.
        /// </summary>
        /// <param name="mswordTable">Обрабатываемое поле таблицы.</param>
        /// <returns>Найденное соответствующее репитеру поле таблицы.</returns>
        private TableRepeater GetMatchedTableRepeaterMarker(Table mswordTable)
        {
            return TableRepeaters.FirstOrDefault(f => mswordTable.Cell(1, 1).Range.Text.Contains(FieldConstants.RowRepeaterFieldKey + f.FindString));
        }

        private TableFields GetTableFieldsForMatchedSplitRowMarkerField(Microsoft.Office.Interop.Word.Field mswordfield)
        {
            foreach (var tableFields in TableFields)
            {
                if (tableFields.RowMarkers.Any(rm => mswordfield.Result.Text == rm.FindString))
                    return tableFields;
                var containers = tableFields.SplitFields.OfType<SplitFieldContainer>();
                foreach (var splitFieldContainer in containers)
                {
                    if (splitFieldContainer.RowMarkers.Any(rm => mswordfield.Result.Text == rm.FindString))
                        return tableFields;
                }
            }
            return null;
        }
        
        private SplitFieldContainer GetSplitFieldContainerForMatchedSplitRowMarkerField(Microsoft.Office.Interop.Word.Field mswordfield)
        {
            foreach (var tableFields in TableFields)
            {
                var containers = tableFields.SplitFields.OfType<SplitFieldContainer>();
                foreach (var splitFieldContainer in containers)
                {
                    if (splitFieldContainer.RowMarkers.Any(rm => mswordfield.Result.Text == rm.FindString))
                        return splitFieldContainer;
                }
            }
            return null;
        }
        
        
        /// <summary>
        /// Находит в шаблоне соотвествующее обрабатываемому полю поле ограничивающее строку таблицы.
        /// </summary>
        /// <param name="tableField">Обрабатываемое поле таблицы.</param>
        /// <param name="mswordField">Обрабатываемое поле ограничивающее строку таблицы.</param>
        /// <returns>Найденное соответствующее полю ограничивающее строку таблицы.</returns>
        private Field GetMatchedRowField(TableFields tableField, Microsoft.Office.Interop.Word.Field mswordField)
        {
            return tableField.Fields.FirstOrDefault(f => f.FindString == mswordField.Result.Text);
        }

        private SplitField GetMatchedSplitRowField(SplitFieldContainer splitFieldContainer, Microsoft.Office.Interop.Word.Field mswordfield)
        {
            return splitFieldContainer.Fields.FirstOrDefault(f => f.FindString == mswordfield.Result.Text);
        }
        
        /// <summary>
        /// Заполняет статические поля.
        /// </summary>
        private void FillSingleFields()
        {
            // Walked from last to first, like the other field loops, so replacing a field's text
            // does not shift the indexes still to be visited.
            for (int i = oWordDoc.Fields.Count; i > 0; i--)
            {
                var mswordField = oWordDoc.Fields[i];
                FillSingleField(mswordField);
            }
        }

        /// <summary>
        /// Заполняет одно из статических полей.
        /// </summary>
        /// <param name="mswordField">Заполняемое поле шаблонаю.</param>
        private void FillSingleField(Microsoft.Office.Interop.Word.Field mswordField)
        {
            //В первую очередь всегда должен быть объект создающий в IEnumerable не вычисляемые поля
            var singleField = GetMatchedField(mswordField, SingleFields);
            
            if (singleField == null)
                return;
            //Определяем значение поля
            var value = singleField.Value(DataObject);
            // An empty string is treated like null; without a NullString the field is left in
            // place and only logged, and DeleteAllFields later unlinks it.
            if (value == null || (value as string) == string.Empty)
            {
                if (singleField.NullString == null)
                {
                    Logger.DebugFormat("Null string is not defined for the field {0}", mswordField.Result.Text);
                    return;
                }
                value = singleField.NullString;
            }
            //Добавляем текст на стр., где помещалось поле
            singleField.Goto(oWordDoc);
            // Goto places the selection at the field, and the text is written over the selection.
            oWordApp.Selection.Range.FormattedText.Text = singleField.GetFieldFormat().FormatValue(value);
        }
        
        
        /// <summary>
        /// Заполняет одно из статических полей. (ПЕРЕГРУЗКА)
        /// </summary>
        /// <param name="mswordField">Заполняемое поле шаблонаю.</param>
        /// <param name="dataObject">Объект содержащий данные.</param>
        /// <param name="singleFieldCollection">Перечень известных полей.</param>
        private void FillSingleField(Microsoft.Office.Interop.Word.Field mswordField, BaseObject dataObject, IEnumerable<Field> singleFieldCollection)
        {
            //В первую очередь всегда должен быть объект создающий в IEnumerable не вычисляемые поля
            var singleField = GetMatchedField(mswordField, singleFieldCollection);
            
            if (singleField == null)
                return;
            //Определяем значение поля
            var value = singleField.Value(dataObject);
            //Добавляем текст на стр., где помещалось поле
            singleField.Goto(oWordDoc);
            oWordApp.Selection.Range.FormattedText.Text = singleField.GetFieldFormat().FormatValue(value);
        }


        /// <summary>
        /// Осуществляет удаление строки из указанной таблицы.
        /// </summary>
        /// <param name="mswordRow">Удаляемая строка.</param>
        private void DeleteRow(Row mswordRow)
        {
            mswordRow.Delete();
        }

        /// <summary>
        /// Дублирует строку таблицы указанное кол-во раз.
        /// </summary>
        /// <param name="mswordTable">Таблица содержащая обрабатываемую строку.</param>
        /// <param name="mswordRow">Обрабатываемая строка таблицы.</param>
        /// <param name="count">Количество строк в таблице.</param>
        private void DuplicateRow(Table mswordTable, Row mswordRow, int count)
        {
            for (int i = 0; i < count; i++)
            {
                Row t = mswordTable.Rows.Add(mswordRow.Range);
                t.Borders[WdBorderType.wdBorderBottom].LineWidth = WdLineWidth.wdLineWidth150pt;
            }
        }

        /// <summary>
        /// Дублирует таблицу указанное кол-во раз.
        /// </summary>
        /// <param name="mswordTable">Таблицы подлежащая дублированию.</param>
        /// <param name="tableRepeater">Репититель определяющий кол-во дублирований</param>
        /// <returns></returns>
        private Table DublicateTable(Table mswordTable, TableRepeater tableRepeater)
        {
            // Selecting the first row and then extending the selection end by the row count makes
            // InsertRowsBelow add the copy below the whole table.
            mswordTable.Cell(1, 1).Range.Select();
            mswordTable.Cell(1, mswordTable.Columns.Count).Range.Select();
            oWordApp.Selection.Range.End += mswordTable.Rows.Count;
            oWordApp.Selection.InsertRowsBelow(Convert.ToInt32(tableRepeater.Count.Split(new[]{':'})[0]));
            // The copy is taken as the last table in the document, which holds only while the
            // repeated table is the last one.
            return oWordDoc.Tables[oWordDoc.Tables.Count];
        }

        private void SetRowNumber(Table mswordTable, ref Row mswordRow, int count)
        {
            int index = mswordRow.Index;
            for (int i = 0; i < count; i++)
            {
                // Rows are addressed from the marker row onward, one for each of count rows, and
                // numbered from 1.
                Row row = mswordTable.Rows[i + index];
                foreach (Cell c in mswordTable.Rows[i + index].Cells)
                {
                    c.Range.Text = c.Range.Text.Replace(FieldConstants.RowNumber, (i + 1).ToString());
                }
                // After the loop mswordRow points to the last row that still contains the
                // row-number key, if any.
                if (row.Range.Text.Contains(FieldConstants.RowNumber))
                    mswordRow = row;
            }
        }

        private void FillOneTable(Table mswordTable, ref Row mswordRow, TableFields tableField, BaseObject dataObject)
        {
            //Определяем поле ограничивающее строки таблицы
            var innerMswordField =
                mswordRow.Range.Fields.OfType<Microsoft.Office.Interop.Word.Field>().FirstOrDefault();
            //Определяем значение поля ограничивающее строки таблицы
            var innerfield = GetMatchedRowField(
                tableField, innerMswordField);
            //Обработка номера строки            
            int row = 0;
            //Если поле ограничивающее строки таблицы не найдено то
            if (innerfield == null)
                if (innerMswordField.Result.Text.Contains(FieldConstants.RowNumber))
                {
                    SetRowNumber(mswordTable, ref mswordRow, (int)tableField.Value(dataObject));
                    row++;
                    return;
                }
                else
                    //то заполнение таблицы закончено. В противном случае заполняем строку.
                    return;
            try
            {
                // The rows are the table's values, read from DataObject, not from the dataObject
                // parameter.
                IEnumerable<object> values = (IEnumerable<object>)tableField.Value(DataObject);
                
                foreach (var value in values)
                {
                    try
                    {
                        // Each value after the first goes to a new row inserted below the last one
                        // filled; with DeleteRow set, the marker row is removed and its successor
                        // takes the first value.
                        int index = mswordRow.Index + 1;
                        if (tableField.DeleteRow && row == 0)
                        {
                            Row nextRow = mswordTable.Rows[index];
                            DeleteRow(mswordRow);
                            mswordRow = nextRow;
                        }
                        else
                        {
                            if (row > 0)
                                mswordRow = mswordTable.Rows.Add(index <= mswordTable.Rows.Count ? mswordTable.Rows[index] : oMissing);
                        }
                        //Фильтруем строку для заполнения
                        if (!tableField.FillingFilter.IsAppropriateValue(value))
                            continue;
                        //Создаём и заполняем таблицы
                        foreach (var f in tableField.Fields)
                        {
                            var field = f;
                            try
                            {
                                var splitField = field as SplitField;
                                //NotInsertStaticTable
                                if (splitField != null && !splitField.NotInsertStaticTable)
                                {
                                    //Создаем и вставляем таблицу
                                    if (splitField.IsAppropriateCreation(value))
                                    {
                                        var mswordField =
                                            mswordRow.Cells[mswordRow.Cells.Count].Range.Fields[1];
                                        InsertTable(splitField, mswordField);
                                        Field fi = splitField.Fields.First();
                                        fi.Goto(oWordDoc);
                                        oWordApp.Selection.Range.FormattedText.Text = fi.GetFieldFormat().FormatValue(fi.Value(value));
                                    }
                                }
                                else
                                {
                                    // CellIndex is parsed as a byte, so only indexes from 0 to 255
                                    // are accepted; anything else throws and is logged.
                                    mswordRow.Cells[byte.Parse(field.CellIndex)].Range.Text =
                                        field.GetFieldFormat().FormatValue(field.Value(value));
                                }
                            }
                            catch (Exception exc)
                            {
                                if (_wordLogger == null)
                                    _wordLogger = new WordLogger();
                                _wordLogger.WriteLine(exc);
                            }
                        }


                        row++;
                    }
                    catch(Exception exc)
                    {
                        if (_wordLogger == null)
                            _wordLogger = new WordLogger();
                        _wordLogger.WriteLine(exc);
                    }
                }

                // When no value was written the marker row itself is deleted and mswordRow moves
                // to the last row of the table.
                if (row == 0)
                {
                    mswordTable.Rows[mswordRow.Index].Select();
                    oWordApp.Selection.Delete();
                    mswordRow = mswordTable.Rows[mswordTable.Rows.Count];

                }
            }
            catch (Exception exc)
            {
                if (_wordLogger == null)
                    _wordLogger = new WordLogger();
                _wordLogger.WriteLine(exc);
            }
        }

        /// <summary>
        /// Создает и заполняет репитеры таблиц.
        /// </summary>
        private void CreateAndFillTableRepeaters()
        {
            //Для всех репитеров таблиц
            for (int i = oWordDoc.Tables.Count; i > 0; i--)
            {
                //Получаем таблицу
                var wordTable = oWordDoc.Tables[i];

                //Получаем таблицу шаблона
                var tableRepeater = GetMatchedTableRepeaterMarker(wordTable);
                if (tableRepeater == null)
                {
                    continue;
                }
                //Выполняем дублирование строк и таблиц и их заполнение в соответствии с репитером
                ProcessTableRepeater(wordTable, tableRepeater);
            }
        }

        /// <summary>
        /// Обрабатывает репитер таблицы.
        /// </summary>
        /// <param name="wordTable">Обрабатываемая таблица.</param>
        /// <param name="tableRepeater">Репитер таблицы.</param>
        private void ProcessTableRepeater(Table wordTable,TableRepeater tableRepeater)
        {
            // The repeater key is removed from the first cell before filling, so it does not
            // remain in the output and the table does not match again.
            wordTable.Cell(1, 1).Range.Text = wordTable.Cell(1, 1).Range.Text.Replace(FieldConstants.RowRepeaterFieldKey + tableRepeater.FindString, "");
            var tableFieldsCollection = TableFields.Where(fs => fs.RepeaterFieldKey == tableRepeater.FindString);
            //Для сохранения возможности дублирования строки в том случае, когда значений в коллекции > 1
            var range = wordTable.Rows.Last.Range;
            range.InsertParagraphAfter();
            
            // Count is expected in the form "count:index", for example "3:0" means three copies
            // and no property lookup; a value without a colon throws here.
            int count = Convert.ToInt32(tableRepeater.Count.Split(new[]{':'})[0]);
            int index = Convert.ToInt32(tableRepeater.Count.Split(new[]{':'})[1]);
            // A count of zero means each table field takes its count from the size of its own
            // collection on the data object; a null collection gives a count of zero.
            if (count == 0)
            {
                foreach (var tableField in tableFieldsCollection)
                {
                    IEnumerable<object> value =
                        ((IEnumerable<object>)
                         tableField.Value(DataObject));
                    try
                    {
                        tableField.Count =
                            (value?.Count() ?? 0);
                    }
                    catch (Exception exc)
                    {
                        if (_wordLogger == null)
                            _wordLogger = new WordLogger();
                        _wordLogger.WriteLine(exc);
                    }
                }
            }
            else
            {
                foreach (var tableField in tableFieldsCollection)
                {
                    tableField.Count =
                        count;
                }
            }

            //Перебираем поля таблиц, для сохранения возможности дублирования строки в том случае, когда значений в коллекции > 1
            IEnumerable<IEnumerable<object>> value1 = null;
            if (index != 0)
            {
                // The property is looked up by the digits of index as its name, then by that name
                // with "Shell" appended; if neither exists propInfo stays null and GetValue
                // throws.
                var propInfo = DataObject.GetType().GetProperty(index.ToString());
                if(propInfo == null)
                    propInfo = DataObject.GetType().GetProperty(index.ToString() + "Shell");
                value1 = propInfo.GetValue(DataObject, null) as IEnumerable<IEnumerable<object>>;
                // An empty outer collection leaves the table unfilled, with the repeater key
                // already removed from its first cell.
                if (value1.Count() == 0)
                    return;

                foreach (var tableField in tableFieldsCollection)
                {
                    // Only table fields at collection index zero take the outer collection size as
                    // their count; others keep the count set above.
                    if (tableField.CollectionIndex == 0)
                        tableField.Count = value1.Count();
                }
            }

            // The loop runs once when value1 is null (the i == 0 clause), and otherwise once per
            // element of value1, so a table with no collection index is still filled one time.
            for (int i = 0; i < value1?.Count() || i == 0; i++)
            {
                Table mswordTable = null;
                Row mswordRow = null;

                //Инициализируем таблицу и строку на случай если для этой таблицы не определен репитер
                foreach (var f in tableFieldsCollection)
                {

                    try
                    {
                        //Определяем таблицу
                        FindTable(f, out mswordTable, out mswordRow);

                        //Заполняем таблицу
                        FillOneTable(mswordTable, ref mswordRow, f, DataObject);
                    }
                    catch(Exception exc)
                    {
                        if (_wordLogger == null)
                            _wordLogger = new WordLogger();
                        _wordLogger.WriteLine(exc);
                    }
                }
                // With Bottom duplication the last row is dropped after each pass, which removes
                // the paragraph row added before filling.
                if (tableRepeater.DublicatePosition == DublicatePosition.Bottom)
                {
                    DeleteRow(wordTable.Rows.Last);
                }

                // On the last pass no further copy is made, so the document ends with exactly one
                // table or row per element rather than a trailing empty one.
                if (i == (value1?.Count() ?? 1) - 1) continue;
                if (tableRepeater.DublicatePosition == DublicatePosition.Top)
                {
                    wordTable = DublicateTable(wordTable, tableRepeater);
                }
                else
                {
                    mswordRow = mswordTable.Rows[mswordTable.Rows.Count];
                    DuplicateRow(mswordTable, mswordRow, 1);
                }
            }

        }

        /// <summary>
        /// Заполняет таблицы значениями полей.
        /// </summary>
        private void FillTableFields()
        {
            //Для всех полей не относящихся к определенной таблице
            foreach (var mswordtable in oWordDoc.Tables.OfType<Table>())
            {
                //Ищем и копируем её поле-определитель
                var mswordfield = mswordtable.Range.Fields.OfType<Microsoft.Office.Interop.Word.Field>().FirstOrDefault();
                if (mswordfield == null)
                    continue;
                //Ищем поле объекта-таблицы, соответствующее найденному полю-определителю
                var marker = GetMatchedRowMarkerField(mswordfield,
                    TableFields.Where(tableField => tableField.RepeaterFieldKey == null));
                //Ищем в соответствии с полученным полем-определителем поля таблицы
                var fields = TableFields.Where(tableField => tableField == marker);
                //Заполняем таблицу.
                ProcessTableFields(mswordtable, DataObject, fields);
            }
        }

        /// <summary>
        /// Заполняет таблицу и ищет её поля.
        /// </summary>
        /// <param name="mswordTable">Заполняемая таблица.</param>
        /// <param name="dataObject"></param>
        /// <param name="tableFieldCollection"></param>
        private void ProcessTableFields(Table mswordTable, BaseObject dataObject,IEnumerable<TableFields> tableFieldCollection)
        {
            //Ищем в таблице строку, для удаления её Rows
            //заполняем соответствующие таблицы
            for (int j = mswordTable.Rows.Count; j > 0; j--)
            {
                Row mswordRow;
                try
                {
                    mswordRow = mswordTable.Rows[j];
                }
                catch (Exception exc)
                {
                    if (_wordLogger == null)
                        _wordLogger = new WordLogger();
                    _wordLogger.WriteLine(exc);
                    continue;
                }
                //Перебираем поля таблиц
                foreach (var tableField in tableFieldCollection)
                {
                    
                    try
                    {

                        FillOneTable(mswordTable, ref mswordRow, tableField, dataObject);
                    }
                    catch (Exception exc)
                    {
                        if (_wordLogger == null)
                            _wordLogger = new WordLogger();
                        _wordLogger.WriteLine(exc);
                    }
                }//foreach

            }//для всех строк
        }

        /// <summary>
        /// Заполняет статические поля разделенные на несколько ячеек таблицы.
        /// </summary>
        private void FillSplitFields()
        {
            for (int i = oWordDoc.Tables.Count; i > 0; i--)
            {
                //Получаем таблицу
                var wordTable = oWordDoc.Tables[i];

                for (int j = wordTable.Rows.Count; j > 0; j--)
                {
                    Row mswordRow = wordTable.Rows[j];
                    var mswordField = mswordRow.Range.Fields.OfType<Microsoft.Office.Interop.Word.Field>().FirstOrDefault();
                    if (mswordField == null)
                        continue;
                    var tableField = GetTableFieldsForMatchedSplitRowMarkerField(mswordField);
                    var container = GetSplitFieldContainerForMatchedSplitRowMarkerField(mswordField);
                    if (tableField == null || container == null)
                        continue;

                    //Собираем ячейки для разделения и разделяем их справа налево
                    var cellsForSplit = new List<CellForSplit>();
                    CollectCellsForSplit(wordTable, ref mswordRow, tableField, container, cellsForSplit);
                    // Cells are split from right to left so that splitting one cell does not
                    // change the column index of cells still waiting to be split.
                    foreach (var cellForSplit in cellsForSplit.OrderByDescending(w => w.GetColumnIndex()))
                    {
                        try
                        {
                            cellForSplit.Split();
                        }
                        catch (Exception exc)
                        {
                            if (_wordLogger == null)
                                _wordLogger = new WordLogger();
                            _wordLogger.WriteLine(exc);
                        }
                    }
                }
            }
        }

        private void CollectCellsForSplit(Table mswordTable, ref Row mswordRow, TableFields tableField, SplitFieldContainer splitFieldContainer,
            ICollection<CellForSplit> cellsForSplit)
        {
            try
            {
                var splitFieldValue = splitFieldContainer.Value(DataObject);
                var currentRow = mswordRow;
                foreach (var toSplit in splitFieldContainer.AppropriateCells.Select(w =>
                    GetContainingCell(currentRow, w.splitField)))
                {
                    if (toSplit == null)
                        continue;
                    cellsForSplit.Add(new CellForSplit(toSplit, mswordTable, splitFieldContainer.SplitDirection,
                        splitFieldValue as IEnumerable<object>));
                }

                // Nested containers and the container named by InnerData are gathered recursively
                // into the same list, against the same row.
                if (splitFieldContainer.splitFieldContainers != null)
                    foreach (var splitField in splitFieldContainer.splitFieldContainers)
                        CollectCellsForSplit(mswordTable, ref mswordRow, tableField, splitField, cellsForSplit);

                if (splitFieldContainer.InnerData != null)
                {
                    var childSplitFieldContainer =
                        tableField.SplitFields.FirstOrDefault(subSplitField =>
                            subSplitField.ObjName == splitFieldContainer.InnerData);

                    // The cast throws if the named split field is not a container; the exception
                    // is caught and logged below, which ends collection for this container.
                    CollectCellsForSplit(mswordTable, ref mswordRow, tableField, (SplitFieldContainer)childSplitFieldContainer, cellsForSplit);
                }
            }
            catch (Exception exc)
            {
                if (_wordLogger == null)
                    _wordLogger = new WordLogger();
                _wordLogger.WriteLine(exc);
            }
        }

        private Cell GetContainingCell(Row mswordRow, SplitField splitField)
        {
            return mswordRow.Cells.OfType<Cell>()
                .FirstOrDefault(cel => cel.Range.Text.TrimEnd('\r', '\a').Equals("<" + splitField.FindString + ">"));
        }
        /// <summary>
        /// Заполняет статические поля таблиц.
        /// </summary>
        private void FillFixedTableFields()
        {
            //Перебираем все поля таблиц шаблона
            for (int i = oWordDoc.Fields.Count; i > 0; i--)
            {
                //Получаем мс-поле
                var mswordField = oWordDoc.Fields[i];
                //Заполняем его
                FillFixedTableField(mswordField);
            }
        }

        /// <summary>
        /// Заполняет одно из статических полей таблиц.
        /// </summary>
        /// <param name="mswordField">Заполняемое поле шаблонаю.</param>
        private void FillFixedTableField(Microsoft.Office.Interop.Word.Field mswordField)
        {
            var field = GetMatchedField(mswordField, FixedTableFields);
            if (field == null)
            {
                return;
            }

            var value = field.Value(DataObject);
            
            field.Goto(oWordDoc);
            oWordApp.Selection.Range.FormattedText.Text = field.GetFieldFormat().FormatValue(value);

        }
        /// <summary>
        /// Заполняет одно из статических полей таблиц. (ПЕРЕГРУЗКА)
        /// </summary>
        /// <param name="mswordField">Заполняемое поле шаблонаю.</param>
        /// <param name="dataObject">Объект, содержащий в себе данные.</param>
        /// <param name="fieldCollection">набор полей.</param>
        private void FillFixedTableField(Microsoft.Office.Interop.Word.Field mswordField, BaseObject dataObject, IEnumerable<Field> fieldCollection)
        {
            var field = GetMatchedField(mswordField, fieldCollection);
            if (field == null)
                return;
            
            var value = field.Value(dataObject);
            field.Goto(oWordDoc);
            oWordApp.Selection.Range.FormattedText.Text = field.GetFieldFormat().FormatValue(value);

        }

        /// <summary>
        /// Удаляет таблицу из документа Word.
        /// </summary>
        /// <param name="mswordTable"></param>
        protected void DeleteTable(Table mswordTable)
        {
            // Rows are copied to a list first, because deleting them changes the live Rows
            // collection.
            mswordTable.Rows.Cast<Row>().ToList().ForEach(DeleteRow);
        }

        /// <summary>
        /// Удаляет все таблицы из созданного по шаблону документа Word.
        /// </summary>
        protected void DeleteTables(IEnumerable<Table> tables)
        {
            foreach (var table in tables.OfType<Table>())
                DeleteTable(table);
        }

        /// <summary>
        /// Удаляет все таблицы из созданного по шаблону документа Word.
        /// </summary>
        protected void DeleteTables(IEnumerable<TableFields> tableFields)
        {
            List<Table> tables = new List<Table>();
            foreach (TableFields tableField in tableFields)
            {
                Table table;
                Row row;
                FindTable(tableField, out table, out row);
                if (table != null)
                    tables.Add(table);
            }
            DeleteTables(tables);
        }

        /// <summary>
        /// Находит таблицу и строку в сгенерированном документе.
        /// </summary>
        protected void FindTable(TableFields tableField, out Table foundTable, out Row foundRow)
        {
            foundTable = null;
            foundRow = null;
            // Tables are scanned from last to first and the search does not stop on a match, so
            // the first matching table in document order wins.
            for (int i = oWordDoc.Tables.Count; i > 0; i--)
            {
                //Получаем таблицу
                var wordTable = oWordDoc.Tables[i];

                foreach (Row mswordRow in wordTable.Rows)
                {
                    //Получаем поле, ограничивающее Row
                    var tableMarker = mswordRow.Range.Fields.Cast<Microsoft.Office.Interop.Word.Field>().
                        FirstOrDefault(f => f.Result.Text==tableField.FindString);
                    if (tableMarker == null)
                        continue;
                    foundTable = wordTable;
                    foundRow = mswordRow; 
                    break;
                }
            }
        }

        /// <summary>
        /// Ячейка таблицы, разделяемая на несколько ячеек по значениям коллекции.
        /// </summary>
        private class CellForSplit
        {
            private object _cell;
            private object _table;
            private IEnumerable<object> _values;
            private SplitDirection _direction;

            public CellForSplit(Cell cell, Table table, SplitDirection direction, IEnumerable<object> values)
            {
                _cell = cell;
                _table = table;
                _direction = direction;
                _values = values;
            }

            /// <summary>
            /// Номер столбца разделяемой ячейки.
            /// </summary>
            public int GetColumnIndex()
            {
                return ((Cell)_cell).ColumnIndex;
            }

            /// <summary>
            /// Разделяет ячейку и заполняет полученные ячейки значениями.
            /// </summary>
            public void Split()
            {
                if (_values == null)
                    return;
                if (_direction == SplitDirection.Vertical)
                    SplitVertically();
                else
                    SplitHorizontally();
            }

            private void SplitHorizontally()
            {
                var cell = (Cell)_cell;
                var values = _values.ToList();
                if (values.Count == 0)
                    return;
                int rowIndex = cell.RowIndex;
                int columnIndex = cell.ColumnIndex;
                // A single value fills the cell without splitting; for n values the cell becomes n
                // columns (horizontal) or n rows (vertical), filled in order, with null written as
                // empty text.
                if (values.Count > 1)
                    cell.Split(1, values.Count);
                for (int k = 0; k < values.Count; k++)
                    ((Table)_table).Cell(rowIndex, columnIndex + k).Range.Text =
                        values[k] == null ? string.Empty : values[k].ToString();
            }

            private void SplitVertically()
            {
                var cell = (Cell)_cell;
                var values = _values.ToList();
                if (values.Count == 0)
                    return;
                int rowIndex = cell.RowIndex;
                int columnIndex = cell.ColumnIndex;
                if (values.Count > 1)
                    cell.Split(values.Count, 1);
                for (int k = 0; k < values.Count; k++)
                    ((Table)_table).Cell(rowIndex + k, columnIndex).Range.Text =
                        values[k] == null ? string.Empty : values[k].ToString();
            }
        }
    }
}
