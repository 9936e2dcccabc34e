/*
 * Field whose value is always an empty string, whatever object or Word field it receives.
 */
using ORM.Engine;
using Word=Microsoft.Office.Interop.Word;

namespace Order.Common.Documents.Generating
{
    using Word = Microsoft.Office.Interop.Word;
    public class EmptyField : Field
    {
        #region Переопределенные методы
        public override object GetValue(BaseObject baseObject, Word.Field mswordField)
        {
            return string.Empty;
        }
        #endregion
    }
}
