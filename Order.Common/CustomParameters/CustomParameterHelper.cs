using System;
using System.Collections.Generic;
using BaseTrade.Public.CommonServices.Contracts.Personal;
using Order.Common.Commands.CustomParameterCommands;
using ORM.Engine;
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
            var parameterSelector = (CustomParameterSelector)selector;
            return ConvertUp(ReadField(Owner(parameterSelector), Customer.GetFieldName(parameterSelector.CustomParameterName)), parameterSelector);
        }

        /// <summary>
        /// Вернуть пользовательские параметры для переданной выборки.
        /// </summary>
        /// <param name="selector">Выборка пользовательских параметров.</param>
        /// <returns>Параметры.</returns>
        public static CustomParameter[] GetCustomParameters(object selector)
        {
            var parametersSelector = (CustomParametersSelector)selector;
            var parameters = new List<CustomParameter>();
            foreach (CustomParameterName paramName in Enum.GetValues(typeof(CustomParameterName)))
            {
                parameters.Add(GetCustomParameter(parametersSelector.CustomerDigitCertificateId.HasValue
                    ? CustomParameterSelector.CreateForCustomerDigitCertificate(parametersSelector.CustomerDigitCertificateId.Value, paramName)
                    : CustomParameterSelector.CreateForCustomer(EnsureCustomerId(parametersSelector.CustomerId, parametersSelector.CustomerDigitCertificateId), paramName)));
            }
            return parameters.ToArray();
        }

        /// <summary>
        /// Установить пользовательские параметры.
        /// </summary>
        /// <param name="parameters">Пользовательские параметры.</param>
        public static void SetCustomParameter(params CustomParameter[] parameters)
        {
            foreach (var parameter in parameters)
            {
                BaseObject owner = Owner(parameter);
                WriteField(owner, Customer.GetFieldName(parameter.CustomParameterName), parameter.Value);
                owner.Save();
            }
        }

        /// <summary>
        /// Значение поля параметра у объекта: его свойство с этим именем, иначе хранимый атрибут
        /// (false, пока значение не задано).
        /// </summary>
        /// <param name="owner">Заказчик или сертификат пользователя.</param>
        /// <param name="fieldName">Поле параметра.</param>
        /// <returns>Значение.</returns>
        internal static bool ReadField(BaseObject owner, string fieldName)
        {
            var property = owner.GetType().GetProperty(fieldName);
            var value = property != null ? property.GetValue(owner) : owner.GetValue(fieldName);
            return (value as bool?) ?? false;
        }

        /// <summary>
        /// Записывает значение в поле параметра у объекта: в его свойство с этим именем, иначе в
        /// хранимый атрибут.
        /// </summary>
        /// <param name="owner">Заказчик или сертификат пользователя.</param>
        /// <param name="fieldName">Поле параметра.</param>
        /// <param name="value">Значение.</param>
        internal static void WriteField(BaseObject owner, string fieldName, bool value)
        {
            var property = owner.GetType().GetProperty(fieldName);
            if (property != null && property.CanWrite)
                property.SetValue(owner, value);
            else
                owner.SetValue(fieldName, value);
        }

        /// <summary>
        /// Объект, у которого хранятся параметры выборки: сертификат пользователя, если он указан,
        /// иначе пользователь (заказчик).
        /// </summary>
        /// <param name="selector">Выборка пользовательских параметров.</param>
        /// <returns>Сертификат или заказчик.</returns>
        private static BaseObject Owner(CustomParametersSelector selector)
        {
            BaseObject owner = selector.CustomerDigitCertificateId.HasValue
                ? (BaseObject)BaseObject.LoadObject<CustomerDigitCertificate>(selector.CustomerDigitCertificateId.Value)
                : BaseObject.LoadObject<Customer>(EnsureCustomerId(selector.CustomerId, selector.CustomerDigitCertificateId));
            if (owner == null)
                throw new ArgumentException(string.Format("Не найден владелец параметров (пользователь {0}, сертификат {1})",
                    selector.CustomerId, selector.CustomerDigitCertificateId));
            return owner;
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
            if (customerId.HasValue)
                return customerId.Value;
            if (customerDigitCertificateId.HasValue)
                return GetCustomerIdByCertificateId(customerDigitCertificateId.Value);
            throw new ArgumentException("Не указан ни пользователь, ни его сертификат");
        }

        /// <summary>
        /// Получить идентификатор пользователя.
        /// </summary>
        /// <param name="customerDigitCertificateId">Идентификатор сертификата пользователя для поиска пользователя.</param>
        /// <returns>Идентификатор пользователя.</returns>
        public static int GetCustomerIdByCertificateId(int customerDigitCertificateId)
        {
            return customerIdsByCertificateId.GetOrAdd(customerDigitCertificateId, certificateId =>
            {
                var certificate = BaseObject.LoadObject<CustomerDigitCertificate>(certificateId);
                var customer = certificate == null ? null : certificate.LoadOwner<Customer>();
                if (customer == null)
                    throw new ArgumentException(string.Format("Не найден пользователь сертификата {0}", certificateId));
                certificateIdsByCustomerId[customer.ID] = certificateId;
                return customer.ID;
            });
        }

        /// <summary>
        /// Получить идентификатор пользователя.
        /// </summary>
        /// <param name="externalId">Внешний идентификатор сертификата пользователя для поиска пользователя.</param>
        /// <returns>Идентификатор пользователя.</returns>
        public static int GetCustomerIdByExternalId(int externalId)
        {
            // The external ID is that of the platform's certificate record the user's certificate refers to.
            var certificate = BaseObject.LoadObject<CustomerDigitCertificate>("DigitCertificate.ID", externalId);
            if (certificate == null)
                throw new ArgumentException(string.Format("Не найден сертификат пользователя с внешним идентификатором {0}", externalId));
            return GetCustomerIdByCertificateId(certificate.ID);
        }

        /// <summary>
        /// Возвращает параметр.
        /// </summary>
        /// <param name="value">Значение.</param>
        /// <param name="customParam">Параметр.</param>
        /// <returns>Параметр.</returns>
        private static CustomParameter ConvertUp(object value, object customParam)
        {
            var selector = (CustomParameterSelector)customParam;
            return selector.CustomerDigitCertificateId.HasValue
                ? CustomParameter.CreateForCustomerDigitCertificate(selector.CustomerDigitCertificateId.Value, selector.CustomParameterName, Convert.ToBoolean(value))
                : CustomParameter.CreateForCustomer(selector.CustomerId.Value, selector.CustomParameterName, Convert.ToBoolean(value));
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
