/*
 * Supplies the current time for a document field. When the shift flag is set, the time is passed
 * through GeneratingUtility.ConvertYkstToMsk. The result is formatted with the Russian culture,
 * except when no format is set and the shift is on. In that case a DateTime object, not a string,
 * is returned.
 */
using System;
using System.Globalization;
using ORM.Engine;
using ORM.Utils;
using Word=Microsoft.Office.Interop.Word;

namespace Order.Common.Documents.Generating
{
    using Word = Microsoft.Office.Interop.Word;
    public class CurrentDateTimeField : Field
    {
        #region Свойства
        protected string dateTimeFormat { get; set; }
        protected bool toMoscow { get; set; }
        #endregion

        #region Переопределенные методы
        public override object GetValue(BaseObject baseObject, Word.Field mswordField)
        {
            // With no format and the shift enabled, the raw DateTime is returned with the shift
            // applied.
            if (this.dateTimeFormat == null && this.toMoscow == true)
                return GeneratingUtility.ConvertYkstToMsk(DateTime.Now);
            else
            {
                DateTime result = DateTime.Now;

                // The shift happens before formatting, so the printed text shows the shifted time
                // rather than the local clock.
                if (this.toMoscow == true)
                    result = GeneratingUtility.ConvertYkstToMsk(result);

                // The stored format is not used directly; it first goes through
                // GeneratingUtility.GetDateTimeFormat.
                return result.ToString(GeneratingUtility.GetDateTimeFormat(this.dateTimeFormat), new CultureInfo("RU-ru"));
            }
        }
        #endregion
    }
}
