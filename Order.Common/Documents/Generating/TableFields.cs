using System.Collections.Generic;
using ORM.Engine;

namespace Order.Common.Documents.Generating
{
    /// <summary>
    /// Класс, который используется для таблиц, так как определяет порядок и набор полей, которые будут передаваться в таблицу
    /// </summary>
    public abstract partial class TableFields
    {
        #region Свойства
        /// <summary>
        /// RowFields keeps the order of columns as they are passed to the constructor.
        /// </summary>
        public Field RowMarkerField { get; private set; }
        public Field[] RowFields { get; private set; }
        /// <summary>
        /// This stays null until the first AddSplitFieldContainer call, so callers must handle
        /// null.
        /// </summary>
        public List<SplitFieldContainer> SplitFieldContainers { get; private set; }
        #endregion

        #region Конструкторы
        public TableFields(Field rowMarkerField, params Field[] rowFields)
        {
            this.RowMarkerField = rowMarkerField;
            this.RowFields = rowFields;
        }
        #endregion

        #region Публичные методы
        /// <summary>
        /// Метод, вызывается после создания объекта, который нужно проинициализировать
        /// </summary>        
        public void Initialize()
        {
            // Resets per-fill state, such as row numbering, in the marker field and every row
            // field.
            this.RowMarkerField.Initialize();

            foreach (var rowField in this.RowFields)
                rowField.Initialize();
        }

        /// <summary>
        /// Returns this so calls can be chained during setup.
        /// </summary>
        public TableFields AddSplitFieldContainer(SplitFieldContainer splitFieldContainer)
        {
            if (this.SplitFieldContainers == null)
                this.SplitFieldContainers = new List<SplitFieldContainer>();

            this.SplitFieldContainers.Add(splitFieldContainer);

            return this;
        }

        public abstract IEnumerable<BaseObject> GetValue(BaseObject baseObject);
        #endregion
    }
}
