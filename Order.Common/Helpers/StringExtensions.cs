namespace OrderCommon.Helpers
{
    /// <summary>
    /// Форматирование строк.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Подставляет аргументы в строку формата (как string.Format).
        /// </summary>
        public static string FormatEx(this string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }
}
