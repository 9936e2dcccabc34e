using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common.Documents.Generating
{
    /// <summary>
    /// A container is itself a split field of its table: its values are those of its row marker.
    /// It may gather further containers (nested, or another split field of the table named by
    /// InnerData) whose cells are split with its own.
    /// </summary>
    public partial class SplitFieldContainer : SplitField
    {
        private List<SplitFieldContainer> _splitFieldContainers;

        public override IEnumerable<object> GetValues(BaseObject baseObject)
        {
            return SplitRowMarkerField == null ? null : SplitRowMarkerField.GetValues(baseObject);
        }

        public override string FindString
        {
            get { return base.FindString ?? (SplitRowMarkerField == null ? null : SplitRowMarkerField.FindString); }
            set { base.FindString = value; }
        }

        /// <summary>
        /// The fields that mark the row to split.
        /// </summary>
        public IEnumerable<SplitField> RowMarkers
        {
            get { return SplitRowMarkerField == null ? Enumerable.Empty<SplitField>() : new[] { SplitRowMarkerField }; }
        }

        /// <summary>
        /// The split fields of the row.
        /// </summary>
        public new IEnumerable<SplitField> Fields
        {
            get { return SplitRowFields ?? Enumerable.Empty<SplitField>(); }
        }

        /// <summary>
        /// The cells to split: one for the marker and each row field, found by the field's text.
        /// </summary>
        public IEnumerable<AppropriateCell> AppropriateCells
        {
            get { return RowMarkers.Concat(Fields).Select(f => new AppropriateCell(f)); }
        }

        /// <summary>
        /// Containers split together with this one; null until one is added.
        /// </summary>
        public List<SplitFieldContainer> splitFieldContainers
        {
            get { return _splitFieldContainers; }
        }

        public SplitFieldContainer AddSplitFieldContainer(SplitFieldContainer container)
        {
            if (_splitFieldContainers == null)
                _splitFieldContainers = new List<SplitFieldContainer>();
            _splitFieldContainers.Add(container);
            return this;
        }

        /// <summary>
        /// The ObjName of another split container of the table split together with this one.
        /// </summary>
        public string InnerData { get; set; }
    }

    /// <summary>
    /// A cell of a split row, named by the split field that marks it.
    /// </summary>
    public class AppropriateCell
    {
        public AppropriateCell(SplitField splitField)
        {
            this.splitField = splitField;
        }

        public readonly SplitField splitField;
    }
}
