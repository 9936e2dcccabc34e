using System.Collections.Generic;
using ORM.Engine;

namespace Order.Common.Documents.Generating
{
    /// <summary>
    /// The objects a repeater repeats its table for.
    /// </summary>
    public delegate IEnumerable<BaseObject> GetTableRepeaterDataDelegate(BaseObject baseObject);

    /// <summary>
    /// Where the copies of a repeated table go: a copy of the whole table is added below it (Top:
    /// the table is the first), or rows are added at its bottom.
    /// </summary>
    public enum DublicatePosition
    {
        Top,
        Bottom
    }

    public partial class TableRepeater
    {
        private string _findString;
        private string _count;

        /// <summary>
        /// A repeater found by its text in the template's first cell, for the delegate's objects.
        /// </summary>
        public TableRepeater(string findString, GetTableRepeaterDataDelegate dataDelegate)
            : this(null, dataDelegate, null, false)
        {
            _findString = findString;
            DataDelegate = dataDelegate;
        }

        public GetTableRepeaterDataDelegate DataDelegate { get; private set; }

        /// <summary>
        /// The text after FieldConstants.RowRepeaterFieldKey in the table's first cell; the marker
        /// field's text unless given.
        /// </summary>
        public string FindString
        {
            get { return _findString ?? (MarkerField == null ? null : MarkerField.FindString); }
        }

        public DublicatePosition DublicatePosition { get; set; }

        /// <summary>
        /// "count:index": the number of copies (0: each table's own collection size) and the data
        /// object's property (named by the index) holding the collections; "0:0" unless set.
        /// </summary>
        public string Count
        {
            get { return _count ?? "0:0"; }
            set { _count = value; }
        }
    }
}
