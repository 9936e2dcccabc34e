/*
 * Pairs a name with a source of values: subclasses supply GetValues for an object, and IsMatched
 * picks the Word fields whose code is exactly that name.
 */
using System.Collections.Generic;
using Word = Microsoft.Office.Interop.Word;
using ORM.Engine;

namespace Order.Common.Documents.Generating
{
    using Word = Microsoft.Office.Interop.Word;
    public abstract partial class SplitField
    {
        private string _name;

        public SplitField(string name) { this._name = name; }

        public abstract IEnumerable<object> GetValues(BaseObject baseObject);

        public bool IsMatched(Word.Field field) { return string.Equals(field.Code.Text.Trim(), _name, System.StringComparison.InvariantCultureIgnoreCase); }
    }
}
