using System;
using System.Configuration;
using System.Globalization;

namespace Order.Common
{
    /// <summary>
    /// Перевод времени во время сервера.
    /// </summary>
    public static class DateTimeDiffExtensions
    {
        /// <summary>Имя параметра appSettings: разница времени сервера и UTC в часах.</summary>
        public const string TimeDiffSetting = "TimeDiff";

        /// <summary>
        /// Время, сдвинутое на разницу времени сервера (параметр TimeDiff, в часах; нет параметра - без сдвига).
        /// </summary>
        public static DateTime CorrectByTimeDiff(this DateTime time)
        {
            var setting = ConfigurationManager.AppSettings[TimeDiffSetting];
            if (string.IsNullOrEmpty(setting))
                return time;
            return time.AddHours(double.Parse(setting, CultureInfo.InvariantCulture));
        }
    }
}
