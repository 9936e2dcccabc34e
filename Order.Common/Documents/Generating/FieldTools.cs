using Microsoft.Office.Interop.Word;
using Word = Microsoft.Office.Interop.Word;

namespace Order.Common.Documents.Generating
{
    public static class FieldTools
    {
        /// <summary>
        /// The name in the code of the template field the field fills (the one found by its last Goto, else its
        /// find string): the code before its switches, e.g. "ORDER_DATE" of ORDER_DATE \@ "dd.MM.yyyy".
        /// </summary>
        public static string ExtractFieldName(Field field) { return GetCode(field).Split('\\')[0].Trim(); }

        /// <summary>
        /// The value of the code's switch named parameterName (with or without its backslash), quoted or up to
        /// the next space; null when the code has no such switch.
        /// </summary>
        public static string ExtractParameterValue(Field field, string parameterName)
        {
            var match = System.Text.RegularExpressions.Regex.Match(GetCode(field),
                @"\\" + System.Text.RegularExpressions.Regex.Escape(parameterName.TrimStart('\\')) + @"\s*(?:""([^""]*)""|(\S+))");
            if (!match.Success)
                return null;
            return match.Groups[1].Success ? match.Groups[1].Value : match.Groups[2].Value;
        }

        private static string GetCode(Field field) { return field.WordField != null ? field.WordField.Code.Text : field.FindString ?? string.Empty; }
    }
}
