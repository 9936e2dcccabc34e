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
        /// <summary>
        /// Overrides Field.GetValue to supply the value for one Word template field of the given
        /// base object.
        /// </summary>
        public override object GetValue(BaseObject baseObject, Word.Field mswordField)
        {
            return null;
        }
    }
}
