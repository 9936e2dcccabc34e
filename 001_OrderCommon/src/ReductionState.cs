using ORM.Engine;
using System;

namespace Order.Common
{
    [Serializable]
    public partial class ReductionState : BaseObject
    {
        [DBIgnore(true)]
        public static ReductionState Подача_заявок => new ReductionState { ID = 1 };

        [DBIgnore(true)]
        public static ReductionState Рассмотрение_заявок => new ReductionState { ID = 2 };

        [DBIgnore(true)]
        public static ReductionState Ожидает_начала_торгов => new ReductionState { ID = 3 };

        [DBIgnore(true)]
        public static ReductionState Идут_торги => new ReductionState { ID = 4 };

        [DBIgnore(true)]
        public static ReductionState Подведение_итогов => new ReductionState { ID = 5 };

        [DBIgnore(true)]
        public static ReductionState Заключение_контрактов => new ReductionState { ID = 6 };

        [DBIgnore(true)]
        public static ReductionState Контракты_заключены => new ReductionState { ID = 7 };

        [DBIgnore(true)]
        public static ReductionState Отменен => new ReductionState { ID = 8 };

        [DBIgnore(true)]
        public static ReductionState Завершена_без_заключения_контрактов => new ReductionState { ID = 9 };

        [DBIgnore(true)]
        public static PathsCollection AllBaseAttributes { get; }
        /// <summary>
        /// Stored as a byte, so state IDs must stay within 0–255; the known states use 1 through 9.
        /// </summary>
        public byte ID { get; set; }
        public string Name { get; set; }
    }
}
