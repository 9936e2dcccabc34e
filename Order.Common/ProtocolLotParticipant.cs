namespace Order.Common
{
    using System;
    using ORM.Engine;

    /// <summary>Класс участника процедуры закупки</summary>
    [Serializable]
    public partial class ProtocolLotParticipant
        : BaseObject
    {
        /// <summary>
        /// One collection shared by every instance, since the field is static; it is created once
        /// with the type and never replaced.
        /// </summary>
        private static readonly PathsCollection allBaseAttributes = new PathsCollection();

        /// <summary>
        /// Read-only field with no setter, so callers change the list's contents rather than swap
        /// the list itself.
        /// </summary>
        private readonly ChildList lotParticipantCommissions = new ChildList();

        /// <summary>
        /// Filled through AddRejectTypeByLaw, which keeps IDs in this list unique.
        /// </summary>
        private readonly ChildList rejectTypeByLaws = new ChildList();

        /// <summary> Метод обработки причин залования </summary>
        public void AddRejectTypeByLaw(RejectTypeByLaw rejectType)
        {
            // A null argument is rejected before the duplicate check, which would otherwise read
            // ID from a null reference.
            if (rejectType == null)
                throw new ArgumentException("Не обнаружен элемент для добавления");

            // Membership is checked by ID, not by object, so a second object with an already
            // listed ID is silently skipped. Calling this repeatedly with the same reason is
            // therefore harmless.
            if (!RejectTypeByLaws.Contains(rejectType.ID))
                RejectTypeByLaws.Add(rejectType);
        }

        /// <summary>
        /// Все базовые атрибуты
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get { return allBaseAttributes; }
        }

        /// <summary>
        /// Идентификатор
        /// </summary>
        public int ID
        {
            get;
            set;
        }

        /// <summary>
        /// Протокол
        /// </summary>
        public ReductionProtocol ReductionProtocol
        {
            get;
            set;
        }

        /// <summary>
        /// Участник лота
        /// </summary>
        public LotParticipant LotParticipant
        {
            get;
            set;
        }

        /// <summary>
        /// Решение комиссии
        /// </summary>
        public CommissionResult CommissionResult
        {
            get;
            set;
        }

        /// <summary>
        /// Процент преференции
        /// </summary>
        public decimal? PreferencePercent
        {
            get;
            set;
        }

        /// <summary>
        /// Комментарий
        /// </summary>
        public string Comment
        {
            get;
            set;
        }

        /// <summary>
        /// Решения членов комиссии
        /// </summary>
        public ChildList LotParticipantCommissions
        {
            get { return lotParticipantCommissions; }
        }

        /// <summary>
        /// Признак предоставления преференции
        /// </summary>
        public bool PreferenceEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Причины отклонения
        /// </summary>
        public ChildList RejectTypeByLaws
        {
            get { return rejectTypeByLaws; }
        }
    }
}
