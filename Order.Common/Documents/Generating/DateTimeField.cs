/*
 * Reads a date from the object through the inherited Path and, if asked, shifts it with
 * GeneratingUtility.ConvertYkstToMsk. It then formats the date as text with the Russian culture.
 * The format comes from the Word field's own code text, so each template field can choose its own.
 */
using System;
using System.Globalization;
using ORM.Engine;
using ORM.Utils;
using Word=Microsoft.Office.Interop.Word;

namespace Order.Common.Documents.Generating
{
    using Word = Microsoft.Office.Interop.Word;
    public class DateTimeField : PathField
    {

        #region Свойства
        protected bool toMoscow { get; set; }
        #endregion

        #region Переопределенные методы
        public override object GetValue(BaseObject baseObject, Word.Field mswordField)
        {
            object value = Path.GetValue(baseObject);

            if (value == null)
                return null;
            else
            {
                // A non-null value that is not a DateTime makes this cast throw
                // InvalidCastException.
                DateTime datetime = (DateTime)value;

                if (this.toMoscow == true)
                    datetime = GeneratingUtility.ConvertYkstToMsk(datetime);

                string dateTimeFormat = GeneratingUtility.GetDateTimeFormat(mswordField.Code.Text);

                if (dateTimeFormat == null)
                    dateTimeFormat = "g"; //Краткая дата и время

                return datetime.ToString(dateTimeFormat, new CultureInfo("RU-ru"));
            }
        }
        #endregion
    }
}
