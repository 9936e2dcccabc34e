using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Вид договора процедуры
    /// </summary>
    public enum ContractType
    {
        /// <summary>Договор</summary>
        Contract = 0,
        /// <summary>Дополнительное соглашение</summary>
        AmendContract = 1
    }

    /// <summary>
    /// Статус договора процедуры
    /// </summary>
    public enum ContractProcedureStatus
    {
        Undefined = 0,
        /// <summary>Опубликован (заключен)</summary>
        Published = 10
    }

    /// <summary>
    /// Договор (или дополнительное соглашение) процедуры, как он хранится в таблице Контракт.
    /// </summary>
    [Serializable]
    public class Контракт : BaseObject
    {
        /// <summary>Имена колонок таблицы договоров</summary>
        public static class SQLFields
        {
            public const string Reduction_ID = "Reduction_ID";
        }

        public Reduction Reduction { get { return GetObjectRef<Reduction>(); } set { SetObjectRef(value); } }

        public ContractType Type { get { return GetPropertyValue<ContractType>(); } set { SetPropertyValue(value); } }

        [DBField("Статус")]
        public ContractProcedureStatus Status { get { return GetPropertyValue<ContractProcedureStatus>(); } set { SetPropertyValue(value); } }

        /// <summary>Заявка участника, с которым заключается договор (колонка Participant_ID)</summary>
        public LotParticipant Participant { get { return GetObjectRef<LotParticipant>(); } set { SetObjectRef(value); } }

        /// <summary>Победитель согласился с условиями (null - ещё не ответил)</summary>
        public bool? WinnerAccepted { get { return GetPropertyValue<bool?>(); } set { SetPropertyValue(value); } }
    }
}
