using System;
using System.Text.RegularExpressions;

namespace Order.Common.Documents.Generating
{
    /// <summary>
    /// Helpers of the document fields.
    /// </summary>
    public static class GeneratingUtility
    {
        private static readonly Regex DateTimePicture = new Regex(@"\\@\s*(?:""([^""]*)""|(\S+))");

        /// <summary>
        /// Yakutsk time (UTC+9) to Moscow time (UTC+3): six hours earlier.
        /// </summary>
        public static DateTime ConvertYkstToMsk(DateTime dateTime)
        {
            return dateTime.AddHours(-6);
        }

        /// <summary>
        /// The date-time picture of a field code's \@ switch (DATE \@ "dd.MM.yyyy" gives
        /// "dd.MM.yyyy"); null when there is none.
        /// </summary>
        public static string GetDateTimeFormat(string fieldCode)
        {
            if (string.IsNullOrEmpty(fieldCode))
                return null;
            var match = DateTimePicture.Match(fieldCode);
            if (!match.Success)
                return null;
            return match.Groups[1].Success ? match.Groups[1].Value : match.Groups[2].Value;
        }
    }
}
