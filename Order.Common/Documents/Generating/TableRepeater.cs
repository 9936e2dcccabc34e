using System.Collections.Generic;
using ORM.Engine;
using Word=Microsoft.Office.Interop.Word;

namespace Order.Common.Documents.Generating
{
    /// <summary>
    /// Класс, который заполняет таблицу согласно переданному TableFields объекту
    /// </summary>
    public partial class TableRepeater
    {
        #region Свойства
        public Field MarkerField { get; private set; }
        public Field[] DataFields { get; private set; }
        public TableFields TableFields { get; private set; }    //Порядок и набор маркеров в шапке таблицы
        public bool InsertWhitespaceBetweenTables { get; private set; }
        #endregion

        #region Конструкторы
        /// <summary>
        /// dataDelegate is accepted but never stored.
        /// </summary>
        public TableRepeater(Field markerField, GetTableRepeaterDataDelegate dataDelegate, TableFields tableFields, bool insertWhitespaceBetweenTables, params Field[] dataFields)
        {
            this.MarkerField = markerField;            
            this.DataFields = dataFields;
            this.TableFields = tableFields;
            this.InsertWhitespaceBetweenTables = insertWhitespaceBetweenTables; 
        }
        #endregion

        #region Публичные методы
        /// <summary>
        /// Метод, который будет вызывать заполнятор, чтобы получить значение
        /// </summary>
        public IEnumerable<BaseObject> GetValue(BaseObject baseObject)
        {
            // Rows come from TableFields, so the same object that sets the column layout also
            // supplies the data.
            return (IEnumerable<BaseObject>)this.TableFields.GetValue(baseObject);
        }
        #endregion
    }
}
