using BaseTrade.Public.CommonServices.Contracts.Personal;
using Order.Common.Commands.CustomParameterCommands;
using Rts.Collections.Concurrent;

namespace Order.Common.CustomParameters
{
    /// <summary>
    /// Класс для методов с базовыми вещами.
    /// </summary>
    internal class CustomParameterHelper
    {
        /// <summary>
        /// Словарь для хранения идентификаторов пользователя и его сертификата.
        /// </summary>
        private static readonly ConcurrentDictionary<int, int> certificateIdsByCustomerId;

        /// <summary>
        /// Словарь для хранения идентификаторов сертификатов пользователя и идентификаторов пользователя.
        /// </summary>
        private static readonly ConcurrentDictionary<int, int> customerIdsByCertificateId;

        /// <summary>
        /// Вернуть пользовательский параметр для переданной выборки.
        /// </summary>
        /// <param name="selector">Выборка пользовательского параметра.</param>
        /// <returns>Параметр.</returns>
        public static CustomParameter GetCustomParameter(object selector)
        {
            return null;
        }

        /// <summary>
        /// Вернуть пользовательские параметры для переданной выборки.
        /// </summary>
        /// <param name="selector">Выборка пользовательских параметров.</param>
        /// <returns>Параметры.</returns>
        public static CustomParameter[] GetCustomParameters(object selector)
        {
            return null;
        }

        /// <summary>
        /// Установить пользовательские параметры.
        /// </summary>
        /// <param name="parameters">Пользовательские параметры.</param>
        public static void SetCustomParameter(params CustomParameter[] parameters)
        {
        }

        /// <summary>
        /// Возвращает идентификатор пользователя по идентификатору его сертификата.
        /// </summary>
        /// <param name="customerId">Идентификатор пользователя.</param>
        /// <param name="customerDigitCertificateId">Идентификатор сертификата пользователя.</param>
        /// <returns>Идентификатор пользователя.</returns>
        private static int EnsureCustomerId(int? customerId, int? customerDigitCertificateId)
        {
            // Both ids are nullable, so a caller may pass either a user id or a certificate id and
            // leave the other null.
            return 0;
        }

        /// <summary>
        /// Получить идентификатор пользователя.
        /// </summary>
        /// <param name="customerDigitCertificateId">Идентификатор сертификата пользователя для поиска пользователя.</param>
        /// <returns>Идентификатор пользователя.</returns>
        public static int GetCustomerIdByCertificateId(int customerDigitCertificateId)
        {
            return 0;
        }

        /// <summary>
        /// Получить идентификатор пользователя.
        /// </summary>
        /// <param name="externalId">Внешний идентификатор сертификата пользователя для поиска пользователя.</param>
        /// <returns>Идентификатор пользователя.</returns>
        public static int GetCustomerIdByExternalId(int externalId)
        {
            return 0;
        }

        /// <summary>
        /// Возвращает параметр.
        /// </summary>
        /// <param name="value">Значение.</param>
        /// <param name="customParam">Параметр.</param>
        /// <returns>Параметр.</returns>
        private static CustomParameter ConvertUp(object value, object customParam)
        {
            return null;
        }

        /// <summary>
        /// Возвращает параметр сертификата пользователя.
        /// </summary>
        /// <param name="param">Пользовательский параметр.</param>
        /// <returns>Параметр.</returns>
        private static UniParam ConvertCCP(object param)
        {
            return null;
        }

        /// <summary>
        /// Инициализация свойств класса.
        /// </summary>
        static CustomParameterHelper()
        {
            // The static constructor runs once, before any static member is used, so both caches
            // exist before any lookup. Readonly static fields can only be assigned here or in
            // their declarations.
            certificateIdsByCustomerId = new ConcurrentDictionary<int, int>();
            // This cache is keyed the opposite way to the one above (certificate id to user id),
            // so each direction can be looked up without scanning.
            customerIdsByCertificateId = new ConcurrentDictionary<int, int>();
        }
    }
}
