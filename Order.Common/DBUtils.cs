using System;

namespace Order.Common
{
    /// <summary>
    /// Чтение значений из строк результата запроса.
    /// </summary>
    public static class DBUtils
    {
        /// <summary>
        /// Значение строкой; NULL базы данных и null дают пустую строку.
        /// </summary>
        public static string StringOrEmpty(object value)
        {
            return value == null || value is DBNull ? string.Empty : value.ToString();
        }
    }
}
