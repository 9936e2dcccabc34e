using System;
using System.Linq;

namespace Order.Common
{
    /// <summary>
    /// Оформление имён для печатных форм.
    /// </summary>
    public static class Co
    {
        /// <summary>
        /// Фамилия с инициалами: "Иванов Иван Иванович" даёт "Иванов И.И."; одно слово остаётся
        /// как есть, пустое значение даёт пустую строку.
        /// </summary>
        public static string ToShortName(string fullName)
        {
            if (string.IsNullOrWhiteSpace(fullName))
                return string.Empty;
            string[] parts = fullName.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 1)
                return parts[0];
            return parts[0] + " " + string.Concat(parts.Skip(1).Select(p => p.Substring(0, 1).ToUpper() + ".").ToArray());
        }
    }
}
