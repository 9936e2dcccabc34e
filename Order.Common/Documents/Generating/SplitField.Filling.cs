using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common.Documents.Generating
{
    using Word = Microsoft.Office.Interop.Word;

    /// <summary>
    /// A split field is a field of a table row whose values are spread over several cells, or for
    /// which a table of its own is put in the cell.
    /// </summary>
    public abstract partial class SplitField : Field
    {
        private readonly List<Field> _fields = new List<Field>();
        private string _objName;

        protected SplitField()
            : this((string)null)
        {
        }

        /// <summary>
        /// Its values, as the field's value.
        /// </summary>
        public override object GetValue(BaseObject baseObject, Word.Field mswordField)
        {
            return GetValues(baseObject);
        }

        public override string FindString
        {
            get { return base.FindString ?? _name; }
            set { base.FindString = value; }
        }

        /// <summary>
        /// The name other containers refer to it by (InnerData); its find string unless set.
        /// </summary>
        public string ObjName
        {
            get { return _objName ?? FindString; }
            set { _objName = value; }
        }

        /// <summary>
        /// The fields of the table put in its place; the first one is filled with the row's object.
        /// </summary>
        public List<Field> Fields
        {
            get { return _fields; }
        }

        /// <summary>
        /// No table is put in place of the field: the cell is filled like any other.
        /// </summary>
        public bool NotInsertStaticTable { get; set; }

        /// <summary>
        /// A table is put for a row's object only when the field has values for it.
        /// </summary>
        public bool IsAppropriateCreation(object value)
        {
            var values = GetValues(value as BaseObject);
            return values != null && values.Any();
        }
    }
}
