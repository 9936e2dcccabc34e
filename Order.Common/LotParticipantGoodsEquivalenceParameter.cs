using ORM.Engine;
using System;

namespace Order.Common
{
    /// <summary>
    /// Параметры эквиалентности товара
    /// </summary>
    [Serializable]
    public class LotParticipantGoodsEquivalenceParameter : BaseObject
    {
        /// <summary>
        /// Shared static attribute paths. Each parameter belongs to one good through
        /// LotParticipantGood. DisableModif starts false, so the supplier can change the parameter
        /// until it is set.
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

        /// <summary>
        /// Единица измерения
        /// </summary>
        public string ParamType { get; set; }

        /// <summary>
        /// Параметр
        /// </summary>
        public string ParamValue { get; set; }

        /// <summary>
        /// Отключить возможность менять параметр поставщиком
        /// </summary>
        public bool DisableModif { get; set; }

        /// <summary>
        /// Значение параметра заявителя
        /// </summary>
        public string ParticipantValue { get; set; }
    }
}
