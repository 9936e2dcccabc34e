using System;
using ORM.Engine;

namespace Order.Common.Documents.Generating
{
    using Word = Microsoft.Office.Interop.Word;

    /// <summary>
    /// A field of a generator's own report: its value comes from the generator, or is the text set
    /// with SetValueInWord (e.g. an error message put in the document in its place).
    /// </summary>
    public class BuiltInField : Field
    {
        private bool _isValueSet;
        private object _value;

        public BuiltInField(string name, Func<BaseObject, Word.Field, object> getValue = null)
            : base(name, getValue)
        {
        }

        /// <summary>
        /// Writes this value in place of the field from now on, whatever the generator gives.
        /// </summary>
        public void SetValueInWord(object value)
        {
            _value = value;
            _isValueSet = true;
        }

        public override object GetValue(BaseObject baseObject, Word.Field mswordField)
        {
            return _isValueSet ? _value : base.GetValue(baseObject, mswordField);
        }
    }
}
