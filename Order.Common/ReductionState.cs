/*
 * Defines a serializable set of reduction states, each exposed as a static property that fetches a
 * pregenerated object by a fixed ID from 1 to 9, alongside the stored ID and Name values.
 */
using ORM.Engine;
using System;

namespace Order.Common
{
    [Serializable]
    public partial class ReductionState : BaseObject
    {
        /// <summary>
        /// Each of these properties calls GetPregeneratedObject on every read and passes its own
        /// hard-coded ID, so renumbering a state means changing the number here.
        /// </summary>
        [DBIgnore(true)]
        public static ReductionState Подача_заявок => GetPregeneratedObject<ReductionState>(1);

        [DBIgnore(true)]
        public static ReductionState Рассмотрение_заявок => GetPregeneratedObject<ReductionState>(2);

        [DBIgnore(true)]
        public static ReductionState Ожидает_начала_торгов => GetPregeneratedObject<ReductionState>(3);

        [DBIgnore(true)]
        public static ReductionState Идут_торги => GetPregeneratedObject<ReductionState>(4);

        [DBIgnore(true)]
        public static ReductionState Подведение_итогов => GetPregeneratedObject<ReductionState>(5);

        [DBIgnore(true)]
        public static ReductionState Заключение_контрактов => GetPregeneratedObject<ReductionState>(6);

        [DBIgnore(true)]
        public static ReductionState Контракты_заключены => GetPregeneratedObject<ReductionState>(7);

        [DBIgnore(true)]
        public static ReductionState Отменен => GetPregeneratedObject<ReductionState>(8);

        [DBIgnore(true)]
        public static ReductionState Завершена_без_заключения_контрактов => GetPregeneratedObject<ReductionState>(9);

        /// <summary>
        /// Being a get-only static auto-property, it can be assigned only inside a static
        /// constructor of this type.
        /// </summary>
        [DBIgnore(true)]
        public static PathsCollection AllBaseAttributes { get; }
        /// <summary>
        /// Stored as a byte, so state IDs must stay within 0–255; the known states use 1 through 9.
        /// </summary>
        public byte ID { get; set; }
        public string Name { get; set; }
    }
}
