/*
 * Groups the settings for split fields: a marker field, a SplitDirection and the split row fields.
 * All three are set once in the constructor and cannot be changed from outside afterwards.
 */
namespace Order.Common.Documents.Generating
{
    /// <summary>
    /// Класс, который хранит параметры для полей-разделителей
    /// </summary>
    public partial class SplitFieldContainer
    {
        #region Свойства
        public SplitField SplitRowMarkerField { get; private set; }
        public SplitDirection SplitDirection { get; private set; }
        public SplitField[] SplitRowFields { get; private set; }
        #endregion

        #region Конструкторы
        /// <summary>
        /// Because of params, the row fields can be listed one by one or passed as an array. If
        /// none are given, SplitRowFields is an empty array.
        /// </summary>
        public SplitFieldContainer(SplitField splitRowMarkerField, SplitDirection splitDirection, params SplitField[] splitRowFields)
        {
            this.SplitRowMarkerField = splitRowMarkerField;
            this.SplitDirection = splitDirection;
            this.SplitRowFields = splitRowFields;
        }
        #endregion
    }
}
