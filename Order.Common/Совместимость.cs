namespace Order.Common
{
    using System;

    /// <summary>
    /// Текст для печатных форм, которые читают разные стороны процедуры.
    /// </summary>
    public static class Совместимость
    {
        public static class Текст
        {
            /// <summary>
            /// Для кого готовится текст.
            /// </summary>
            public enum ЭтиУчастники
            {
                Участники,
                Заказчики
            }

            /// <summary>
            /// Текст для вставки в поле формы: пустое значение даёт пустую строку, переводы
            /// строк приводятся к виду Windows, как их ждёт документ Word.
            /// </summary>
            public static string Формат(string text, ЭтиУчастники для)
            {
                if (String.IsNullOrEmpty(text))
                    return String.Empty;
                return text.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\r\n");
            }
        }
    }
}
