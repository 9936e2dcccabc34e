using ORM.Engine;
using Rts.Collections.Concurrent;
using System;
using Order.Common.CustomParameters;

namespace Order.Common.Commands.CustomParameterCommands
{
    /// <summary>
    /// Пользовательский параметр.
    /// </summary>
    [Serializable]
    public class CustomParameter : CustomParameterSelector
    {
        /// <summary>
        /// Значение.
        /// </summary>
        private bool value;

        /// <summary>
        /// Создать пользовательский параметр. 
        /// </summary>
        /// <param name="customerId">Идентификатор пользователя.</param>
        /// <param name="paramName">Название параметра.</param>
        /// <param name="value">Значение.</param>
        /// <returns>Параметр.</returns>
        public static CustomParameter CreateForCustomer(int customerId, CustomParameterName paramName, bool value) {
            // The protected constructor takes both ids as optional. These factories exist so each
            // parameter is created for exactly one owner: the user here, or the certificate in the
            // next factory.
            return new CustomParameter(paramName, value, customerId: customerId);
        }

        /// <summary>
        /// Создать пользовательский параметр. 
        /// </summary>
        /// <param name="customerDigitCertificateId">Идентификатор сертификата пользователя.</param>
        /// <param name="paramName">Название параметра.</param>
        /// <param name="value">Значение.</param>
        /// <returns>Параметр.</returns>
        public static CustomParameter CreateForCustomerDigitCertificate(int customerDigitCertificateId, CustomParameterName paramName, bool value) {
            // This factory is the certificate counterpart of the one above, so the user id is the
            // one left unset.
            return new CustomParameter(paramName, value, customerDigitCertificateId: customerDigitCertificateId);
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        public CustomParameter() { }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="customParameterName">Название параметра.</param>
        /// <param name="value">Значение.</param>
        /// <param name="customerId">Идентификатор пользователя.</param>
        /// <param name="customerDigitCertificateId">Идентификатор сертификата пользователя. </param>
        protected CustomParameter(CustomParameterName customParameterName, bool value, int? customerId = null, int? customerDigitCertificateId = null)
            : base(customParameterName, customerId, customerDigitCertificateId)
        {
            this.value = value;
        }

        /// <summary>
        /// Значение.
        /// </summary>
        public bool Value
        {
            // The value is a plain on/off flag. Name and owner ids come from the selector base
            // classes, so a parameter can also be used as its own selector.
            get { return value; }
            set { this.value = value; }
        }
    }

    /// <summary>
    /// Выборка пользовательского параметра.
    /// </summary>
    [Serializable]
    public class CustomParameterSelector : CustomParametersSelector
    {
        /// <summary>
        /// Название параметра.
        /// </summary>
        private CustomParameterName customParameterName;

        /// <summary>
        /// Создать выборку пользовательских параметров. 
        /// </summary>
        /// <param name="customerId">Идентификатор пользователя.</param>
        /// <param name="paramName">Название параметра.</param>
        /// <returns>Выборка.</returns>
        public static CustomParameterSelector CreateForCustomer(int customerId, CustomParameterName paramName) {
            // The selector hierarchy narrows step by step. CustomParametersSelector picks an
            // owner, and this class adds a parameter name to pick one setting of that owner.
            return new CustomParameterSelector(paramName, customerId: customerId);
        }

        /// <summary>
        /// Создать выборку пользовательских параметров. 
        /// </summary>
        /// <param name="customerDigitCertificateId">Идентификатор сертификата пользователя.</param>
        /// <param name="paramName">Название параметра.</param>
        /// <returns>Выборка.</returns>
        public static CustomParameterSelector CreateForCustomerDigitCertificate(int customerDigitCertificateId, CustomParameterName paramName) {
            return new CustomParameterSelector(paramName, customerDigitCertificateId: customerDigitCertificateId);
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        public CustomParameterSelector() { }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="customParameterName">Название параметра.</param>
        /// <param name="customerId">Идентификатор пользователя.</param>
        /// <param name="customerDigitCertificateId">Идентификатор сертификата пользователя. </param>
        protected CustomParameterSelector(CustomParameterName customParameterName, int? customerId = null, int? customerDigitCertificateId = null)
            : base(customerId, customerDigitCertificateId)
        {
            this.customParameterName = customParameterName;
        }

        /// <summary>
        /// Название параметра.
        /// </summary>
        public CustomParameterName CustomParameterName
        {
            // The name is an enum. Its default value is whatever member is declared as zero in
            // CustomParameterName.
            get { return customParameterName; }
            set { customParameterName = value; }
        }
    }

    /// <summary>
    /// Выборка пользовательских параметров.
    /// </summary>
    [Serializable]
    public class CustomParametersSelector
    {
        /// <summary>
        /// Идентификатор пользователя.
        /// </summary>
        private int? customerId;

        /// <summary>
        /// Идентификатор сертификата пользователя.
        /// </summary>
        private int? customerDigitCertificateId;

        /// <summary>
        /// Создать выборку пользовательских параметров. 
        /// </summary>
        /// <param name="customerId">Идентификатор пользователя.</param>
        /// <returns>Выборка.</returns>
        public static CustomParametersSelector CreateForCustomer(int customerId) {
            // The parameterless public constructors are kept alongside these factories. The
            // classes are [Serializable] and have settable properties, so instances can also be
            // built member by member.
            return new CustomParametersSelector(customerId: customerId);
        }

        /// <summary>
        /// Создать выборку пользовательских параметров. 
        /// </summary>
        /// <param name="customerDigitCertificateId">Идентификатор сертификата пользователя.</param>
        /// <returns>Выборка.</returns>
        public static CustomParametersSelector CreateForCustomerDigitCertificate(int customerDigitCertificateId) {
            return new CustomParametersSelector(customerDigitCertificateId: customerDigitCertificateId);
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        public CustomParametersSelector() { }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="customerId">Идентификатор пользователя.</param>
        /// <param name="customerDigitCertificateId">Идентификатор сертификата пользователя. </param>
        protected CustomParametersSelector(int? customerId = null, int? customerDigitCertificateId = null)
        {
            this.customerId = customerId;
            this.customerDigitCertificateId = customerDigitCertificateId;
        }

        /// <summary>
        /// Идентификатор пользователя.
        /// </summary>
        public int? CustomerId
        {
            // A null id means the selector does not filter by that owner.
            get { return customerId; }
            set { customerId = value; }
        }

        /// <summary>
        /// Идентификатор сертификата пользователя.
        /// </summary>
        public int? CustomerDigitCertificateId
        {
            get { return customerDigitCertificateId; }
            set { customerDigitCertificateId = value; }
        }
    }

    /// <summary>
    /// Команда для получения пользовательского параметра.
    /// </summary>
    [Serializable]
    public class GetCustomParameterCommand : ICommand
    {
        /// <summary>
        /// Выборка пользовательского параметра.
        /// </summary>
        private CustomParameterSelector selector;

        /// <summary>
        /// Выборка пользовательского параметра.
        /// </summary>
        public CustomParameterSelector Selector
        {
            // The selector is a settable property rather than a constructor argument, so the
            // command can be built empty and filled in afterwards.
            get { return selector; }
            set { selector = value; }
        }

        /// <summary>
        /// Выполнить команду.
        /// </summary>
        /// <returns>Пользовательский параметр.</returns>
        public object Execute() {
            // ICommand.Execute returns object, so callers must cast the result to the type they
            // expect.
            return CustomParameterHelper.GetCustomParameter(Selector);
        }
    }

    /// <summary>
    /// Команда для установки пользовательских параметров.
    /// </summary>
    [Serializable]
    public class SetCustomParametersCommand : ICommand
    {
        /// <summary>
        /// Пользовательские параметры.
        /// </summary>
        private CustomParameter[] parameters;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="parameters">Параметры.</param>
        public SetCustomParametersCommand(params CustomParameter[] parameters)
        {
            Parameters = parameters;
        }

        /// <summary>
        /// Пользовательские параметры.
        /// </summary>
        public CustomParameter[] Parameters
        {
            // The private setter means the parameter list can only be set inside this class,
            // normally through the constructor. Because the constructor takes params, a call with
            // no arguments passes an empty array rather than null.
            get { return parameters; }
            private set { parameters = value; }
        }

        /// <summary>
        /// Выполнить команду.
        /// </summary>
        /// <returns>Результат.</returns>
        public object Execute() {
            // The result type is object because of ICommand, so callers should not assume a
            // particular type.
            // The result is the parameters as stored.
            CustomParameterHelper.SetCustomParameter(Parameters);
            return Parameters;
        }
    }
}
