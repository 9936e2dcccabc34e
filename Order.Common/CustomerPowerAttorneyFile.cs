using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Each of the three references below points to the power of attorney this file belongs to in
    /// one role; the shown code does not require exactly one to be set.
    /// </summary>
    [Serializable]
    public class CustomerPowerAttorneyFile : DocumentFile
    {
        static CustomerPowerAttorneyFile()
        {
            Type classType = typeof(CustomerPowerAttorneyFile);
            // AllBaseAttributes hides the base member with new, so this class keeps its own path
            // set built from its own type.
            AllBaseAttributes = InitCurrentClassPaths(classType);
        }

        /// <summary>
        ///  Получить все базовые атрибуты
        /// </summary>
        public new static PathsCollection AllBaseAttributes
        {
            get;
            private set;
        }

        /// <summary>
        ///  Доверенность для формирования электронных документов
        /// </summary>
        public CustomerPowerAttorney Query { get; set; }

        /// <summary>
        ///  Доверенность, документ об отзыве полномочий, выданных в соответствии с доверенностью для формирования электронных документов
        /// </summary>
        public CustomerPowerAttorney Cancel { get; set; }

        /// <summary>
        ///  Доверенность, документ наделении полномочиями лица по использованию УКЭП, статус полномочий которого закончился
        /// </summary>
        public CustomerPowerAttorney Allow { get; set; }
    }
}
