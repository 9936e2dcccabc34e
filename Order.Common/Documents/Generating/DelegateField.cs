using RTS.Protocols.Document.Editor;
using BaseObject = ORM.Engine.BaseObject;
using Word = Microsoft.Office.Interop.Word;

namespace Order.Common.Documents.Generating
{
    using Word = Microsoft.Office.Interop.Word;
    /// <summary>
    /// Поле, значение которого определяет делегат
    /// </summary>
    public class DelegateField : Field
    {
        private readonly System.Func<BaseObject, Word.Field, object> _getValue;

        /// <summary>
        /// Поле шаблона с этим именем, значение которого дает делегат.
        /// </summary>
        public DelegateField(string name, System.Func<BaseObject, Word.Field, object> getValue)
            : base(name, new string[0], false)
        {
            _getValue = getValue;
        }

        /// <summary>
        /// Overrides Field.GetValue to supply the value for one Word template field of the given
        /// base object: the delegate's value.
        /// </summary>
        public override object GetValue(BaseObject baseObject, Word.Field mswordField)
        {
            return _getValue(baseObject, mswordField);
        }
    }
}
