using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Links a signer's qualified signature certificate to one power of attorney; Enable marks
    /// whether that link is still in force.
    /// </summary>
    [Serializable]
    public class CustomerPowerAttorneyUser : BaseObject
    {

        /// <summary>
        /// Runs once before first use of the type, so AllBaseAttributes is filled before any caller
        /// reads it.
        /// </summary>
        static CustomerPowerAttorneyUser()
        {
            Type classType = typeof(CustomerPowerAttorneyUser);
            AllBaseAttributes = InitCurrentClassPaths(classType);
        }

        /// <summary>
        ///  Получить все базовые атрибуты
        /// </summary>
        public new static PathsCollection AllBaseAttributes
        {
            // The private setter means only this static constructor assigns the collection.
            get;
            private set;
        }

        ///<summary>
        /// Идентификатор
        /// </summary>
        public Int32 ID { get; set; }

        /// <summary>
        ///  Ссылка на сущность электронная доверенность
        /// </summary>
        public CustomerPowerAttorney CustomerPowerAttorney { get; set; }

        /// <summary>
        ///  Сертификат усиленной квалифицированной электронной подписи
        /// </summary>
        public CustomerDigitCertificate DigitCertificate { get; set; }

        /// <summary>
        ///  Пользователь работает 
        /// 1 - да
        /// 0 - либо переключили роль пользователя, либо отозвали доверенность, либо у нее статус окончания действия
        /// </summary>
        public Boolean Enable { get; set; }
    }
}
