using ORM.Engine;
using System;

namespace Order.Common
{
    /// <summary>
    /// Товар участника
    /// </summary>
    [Serializable]
    public class LotParticipantGood : BaseObject
    {
        /// <summary>
        /// Shared static attribute paths. A new good starts with ShowTrademarks and
        /// SetEquivalenceParameters set to true, while AgreesDeliver starts false.
        /// </summary>
        public static PathsCollection AllBaseAttributes { get; }

        /// <summary>
        /// Первичный ключ
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Заявка участника
        /// </summary>
        public LotParticipant LotParticipant { get; set; }

        /// <summary>
        /// Наименование товара
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Согласен поставить по цене предложения или как
        /// </summary>
        public bool AgreesDeliver { get; set; }

        /// <summary>
        /// Отображать ли товарные знаки
        /// </summary>
        public bool ShowTrademarks { get; set; } = true;

        /// <summary>
        /// Товарные знаки
        /// </summary>
        public string Trademarks { get; set; }

        /// <summary>
        /// Устанавливать ли параметры эквивалентности
        /// </summary>
        public bool SetEquivalenceParameters { get; set; } = true;
    }
}
