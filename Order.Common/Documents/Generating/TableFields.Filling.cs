using System;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common.Documents.Generating
{
    /// <summary>
    /// What MSWordDocumentGenerator needs of a table: the marker text it is found by, its row
    /// fields, its split fields, the number of rows and how its rows are filled.
    /// </summary>
    public abstract partial class TableFields
    {
        private FillingFilter _fillingFilter;

        protected TableFields()
            : this((Field)null)
        {
        }

        /// <summary>
        /// The row marker's text; null for a table without a marker.
        /// </summary>
        public string FindString
        {
            get { return RowMarkerField == null ? null : RowMarkerField.FindString; }
        }

        /// <summary>
        /// The text that places the table in the template; tables without one are not filled.
        /// </summary>
        public string Placeholder { get; set; }

        public IEnumerable<Field> Fields
        {
            get { return RowFields ?? Enumerable.Empty<Field>(); }
        }

        public IEnumerable<Field> RowMarkers
        {
            get { return RowMarkerField == null ? Enumerable.Empty<Field>() : new[] { RowMarkerField }; }
        }

        public IEnumerable<SplitField> SplitFields
        {
            get { return SplitFieldContainers == null ? Enumerable.Empty<SplitField>() : SplitFieldContainers.Cast<SplitField>(); }
        }

        /// <summary>
        /// The rows (objects) for a data object.
        /// </summary>
        public object Value(object dataObject)
        {
            return GetValue(dataObject as BaseObject);
        }

        /// <summary>
        /// The number of rows (or copies) the repeater makes for this table.
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// The find string of the repeater that repeats this table; null for a table of its own.
        /// </summary>
        public string RepeaterFieldKey { get; set; }

        /// <summary>
        /// The index of the collection (of a repeater's collections) this table takes its rows from.
        /// </summary>
        public int CollectionIndex { get; set; }

        /// <summary>
        /// The marker row is deleted: the first value fills the row below it, each further value a new row.
        /// </summary>
        public bool DeleteRow { get; set; }

        /// <summary>
        /// Which row objects get a row; all unless set.
        /// </summary>
        public FillingFilter FillingFilter
        {
            get { return _fillingFilter ?? (_fillingFilter = new FillingFilter()); }
            set { _fillingFilter = value; }
        }
    }

    /// <summary>
    /// Chooses the row objects that are written to a table.
    /// </summary>
    public class FillingFilter
    {
        private readonly Func<object, bool> _isAppropriate;

        /// <summary>
        /// Takes every object.
        /// </summary>
        public FillingFilter()
            : this(null)
        {
        }

        public FillingFilter(Func<object, bool> isAppropriate)
        {
            _isAppropriate = isAppropriate;
        }

        public bool IsAppropriateValue(object value)
        {
            return _isAppropriate == null || _isAppropriate(value);
        }
    }
}
