using ORM.Engine;
using System;

namespace Order.Common
{
    /// <summary>
    /// Требования к товарам заявки
    /// </summary>
    [Serializable]
    public class LotParticipantGoodsRequirement : BaseObject
    {
        /// <summary>
        /// Shared static attribute paths, assigned only at type initialization. Each requirement
        /// belongs to one good through LotParticipantGood.
        /// </summary>
        public static PathsCollection AllBaseAttributes { get; }

        /// <summary>
        /// Первичный ключ
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Товар
        /// </summary>
        public LotParticipantGood LotParticipantGood { get; set; }

        /// <summary>
        /// Наименование товара
        /// </summary>
        public string Name { get; set; }
    }
}
