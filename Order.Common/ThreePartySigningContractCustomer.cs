using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    ///  Заказчик участвующий в трехстороннем контракте (отобранный заказчиком на получение контейнера с электронной подписью)
    /// </summary>
    [Serializable]
    public class ThreePartySigningContractCustomer : BaseObject
    {
        /// <summary>
        /// Fills this type's own attribute paths once, hiding the base collection with new.
        /// </summary>
        static ThreePartySigningContractCustomer()
        {
            Type classType = typeof(ThreePartySigningContractCustomer);
            AllBaseAttributes = InitCurrentClassPaths(classType);
        }

        /// <summary>
        ///  Получить все базовые атрибуты
        /// </summary>
        public new static PathsCollection AllBaseAttributes
        {
            // Set only from the static constructor through the private setter.
            get;
            private set;
        }

        /// <summary>
        ///  Идентификатор
        /// </summary>
        public Int32 ID { get; set; }

        /// <summary>
        ///  Ссылка на клиента, выигравшего конкурс
        /// </summary>
        public Customer CustomerManager { get; set; }

        /// <summary>
        ///  Ссылка на сущность заказчик
        /// </summary>
        public Customer Customer { get; set; }
    }
}
