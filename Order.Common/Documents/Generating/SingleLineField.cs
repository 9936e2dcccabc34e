using System;
using ORM.Engine;
using Word=Microsoft.Office.Interop.Word;

namespace Order.Common.Documents.Generating
{
    using Word = Microsoft.Office.Interop.Word;
    /// <summary>
    /// Для получения в одну строчку, переводы на новые строчки заменяются пробелами
    /// </summary>    
    public class SingleLineField : PathField
    {

        /// <summary>
        /// Used only to strip trailing line breaks, since inner breaks are handled by Convert.
        /// </summary>
        static readonly char[] newLineChars = new char[] { '\r', '\n' };

        #region Переопределенный метод
        public override object GetValue(BaseObject baseObject, Word.Field mswordField)
        {
            // The path value must be a string or null, otherwise the cast throws.
            string value = (string)base.GetValue(baseObject, mswordField);

            if (value == null)
                return null;

            return Convert(value.TrimEnd(newLineChars));
        }
        #endregion

        #region  Вспомогательные методы
        /// <summary>
        /// Преобразовывает единичное значение.
        /// </summary>
        /// <param name="value">Входное значение.</param>
        /// <returns>Преобразованное значение.</returns>
        private string Convert(string value)
        {
            // Only the full Environment.NewLine pair is replaced, so a lone '\r' or '\n' inside
            // the text remains.
            return value.Replace(Environment.NewLine, " ");
        }
        #endregion
    }
}
