using System;

namespace Order.Common
{
    /// <summary>
    /// Определяет исключение несовпадения сертификата.
    /// </summary>
    public class CertificateNoEqualException : Exception
    {
        /// <summary>
        /// Инциализирует новый экземпляр класса исключения несовпадения сертификата.
        /// </summary>
        /// <param name="s">Сообщение.</param>
        public CertificateNoEqualException(string s) { }
    }
}
