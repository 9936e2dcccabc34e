using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Поля выборки для списка снижений.
    /// </summary>
    public static class ReductionListQueryFields
    {
        /// <summary>
        /// Пункт ФЗ, с которым необходимо сравнить цену.
        /// </summary>
        public const string AttentionLevelNumberName = "AttentionLevelNumber";
        /// <summary>
        /// Предел, от которого идёт сравнение цены.
        /// </summary>
        public const string AttentionLimitationName = "AttentionLimitation";
        /// <summary>
        /// Пояснение.
        /// </summary>
        public const string AttentionLevelTextName = "AttentionLevelText";
        /// <summary>
        /// Наименование цвета справа от окна участника
        /// </summary>
        public const string AttentionLevelBackColor = "AttentionLevelBackColor";

        #region Новые поля для отображения на Telsavel-tender...
        /// <summary>
        /// Путь к связке документов "арбитражные споры"
        /// </summary>
        public static readonly string aReductionFederalLaw = new ORM.Engine.Path("LotMember", "ArbitralDescription", "Attaches").ToString();
        #endregion
    }
}
