using System;

namespace Order.Common
{
    /// <summary>
    /// Определяет исключение подписи.
    /// </summary>
    public class SignatureIsNotValidException : Exception
    {
        /// <summary>
        /// Инциализирует новый экземпляр класса исключения подписи.
        /// </summary>
        /// <param name="s">Сообщение.</param>
        public SignatureIsNotValidException(string s) { }
    }
}
