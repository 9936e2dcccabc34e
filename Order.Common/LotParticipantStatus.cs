/*
 * Describes a status record with an integer ID and a name, and exposes thirteen fixed statuses
 * that are looked up by the code strings "1" to "13" through the Manager singleton's
 * LotParticipantStatus collection. It also lists the attribute paths ID and Name.
 */
using ORM.Engine;
using Telsavel;
using System;

namespace Order.Common
{
    [Serializable]
    public partial class LotParticipantStatus : BaseObject
    {
        public int ID { get; set; } = 0;

        public string Name { get; set; }

        /// <summary>
        /// All thirteen static properties are filled together the first time the type is touched,
        /// so Manager and its collection must be ready before then. An exception from GetByCode
        /// surfaces as a TypeInitializationException and leaves the type unusable afterwards. Each
        /// property keeps the reference it got at that moment and never looks it up again.
        /// </summary>
        public static LotParticipantStatus Формируется { get; } = Manager.GetInstance().Objects.LotParticipantStatus.GetByCode("1");
        public static LotParticipantStatus Ожидает_рассмотрения { get; } = Manager.GetInstance().Objects.LotParticipantStatus.GetByCode("2");
        public static LotParticipantStatus Отклонена_оператором { get; } = Manager.GetInstance().Objects.LotParticipantStatus.GetByCode("3");
        public static LotParticipantStatus Утверждена_оператором { get; } = Manager.GetInstance().Objects.LotParticipantStatus.GetByCode("4");
        public static LotParticipantStatus Первая_часть_соответствует { get; } = Manager.GetInstance().Objects.LotParticipantStatus.GetByCode("5");
        public static LotParticipantStatus Первая_часть_не_соответствует { get; } = Manager.GetInstance().Objects.LotParticipantStatus.GetByCode("6");
        public static LotParticipantStatus Отозвана_участником { get; } = Manager.GetInstance().Objects.LotParticipantStatus.GetByCode("7");
        public static LotParticipantStatus Вторая_часть_соответствует { get; } = Manager.GetInstance().Objects.LotParticipantStatus.GetByCode("8");
        public static LotParticipantStatus Вторая_часть_не_соответствует { get; } = Manager.GetInstance().Objects.LotParticipantStatus.GetByCode("9");
        public static LotParticipantStatus Контракт_не_заключен { get; } = Manager.GetInstance().Objects.LotParticipantStatus.GetByCode("10");
        public static LotParticipantStatus Контракт_заключен { get; } = Manager.GetInstance().Objects.LotParticipantStatus.GetByCode("11");
        public static LotParticipantStatus Вторая_часть_не_рассмотрена { get; } = Manager.GetInstance().Objects.LotParticipantStatus.GetByCode("12");
        public static LotParticipantStatus Контракт_расторгнут { get; } = Manager.GetInstance().Objects.LotParticipantStatus.GetByCode("13");
        #region SOAP
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                // A new collection is built on every read, so one caller can change its copy
                // without affecting other callers.
                PathsCollection result = new PathsCollection();
                result.Add("ID");
                result.Add("Name");
                return result;
            }
        }
        #endregion
    }
}
