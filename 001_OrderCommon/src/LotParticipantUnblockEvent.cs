using System;

using Order.Common;
using System.Xml.Serialization;

namespace Order.Common
{
    /// <summary>
    /// Reference record for an event that lifts or extends the block on a bidder's deposit; each
    /// known event is exposed as a static property of this same type.
    /// </summary>
    [Serializable]
    public partial class LotParticipantUnblockEvent : ORM.Engine.BaseObject
    {
        /// <summary>
        /// These properties declare only a getter and no initializer in the shown code, so nothing
        /// here assigns them and they stay null unless set elsewhere.
        /// </summary>
        public static LotParticipantUnblockEvent Аукцион_отменен { get; }
        public static LotParticipantUnblockEvent Оператор_отправка_на_выполнение { get; }
        public static LotParticipantUnblockEvent Импорт_транзакций_зачислены_кредитные_средства_на_счет_поставщика { get; }
        public static LotParticipantUnblockEvent Заявка_отозвана_участником { get; }
        public static LotParticipantUnblockEvent Заявка_отклонена { get; }
        public static LotParticipantUnblockEvent Отказано_в_согласовании_Контролирующим_органом { get; }
        public static LotParticipantUnblockEvent Публикация_протокола_проведения_торгов { get; }
        public static LotParticipantUnblockEvent Публикация_протокола_подведения_итогов { get; }
        /// <summary>
        /// The ч1 and ч2 groups each list the same five resets (first-parts review protocol,
        /// trading protocol, results protocol, contracts, trading history), so a new reset kind
        /// needs an entry in both groups.
        /// </summary>
        public static LotParticipantUnblockEvent Исполнение_предписания_ч2_cброс_протокола_рассмотрения_первых_частей_заявок { get; }
        public static LotParticipantUnblockEvent Исполнение_предписания_ч2_cброс_протокола_проведения_торгов { get; }
        public static LotParticipantUnblockEvent Исполнение_предписания_ч2_cброс_протокола_подведения_итогов { get; }
        public static LotParticipantUnblockEvent Исполнение_предписания_ч2_cброс_контрактов { get; }
        public static LotParticipantUnblockEvent Исполнение_предписания_ч2_cброс_истории_торгов { get; }
        public static LotParticipantUnblockEvent Исполнение_предписания_ч1_cброс_протокола_рассмотрения_первых_частей_заявок { get; }
        public static LotParticipantUnblockEvent Исполнение_предписания_ч1_cброс_протокола_проведения_торгов { get; }
        public static LotParticipantUnblockEvent Исполнение_предписания_ч1_cброс_протокола_подведения_итогов { get; }
        public static LotParticipantUnblockEvent Исполнение_предписания_ч1_cброс_контрактов { get; }
        public static LotParticipantUnblockEvent Исполнение_предписания_ч1_cброс_истории_торгов { get; }
        public static LotParticipantUnblockEvent Исполнение_предписания_Заявка_отклонена_по_сбросу_аукциона { get; }
        public static LotParticipantUnblockEvent Обработка_заявок_на_участие_снятие_блокировки { get; }
        public static LotParticipantUnblockEvent Обработка_заявок_на_участие_продление_блокировки { get; }
        /// <summary>
        /// Member names keep the flag name and its true or false value as written, so a search for
        /// that flag finds the event that sets it.
        /// </summary>
        public static LotParticipantUnblockEvent ProcessUnlockFL44_простановка_следующей_даты_разблокировки_lotParticipant_IsMaintanenceBlocked_true { get; }
        public static LotParticipantUnblockEvent ProcessUnlockFL44_убирание_следующей_даты_разблокировки_lotParticipant_IsMaintanenceBlocked_false { get; }
        public static LotParticipantUnblockEvent ProcessUnlockFL44_ошибка_обработки { get; }
        public static LotParticipantUnblockEvent ProcessUnlock_проставление_кредитной_разблокировки { get; }
        public static LotParticipantUnblockEvent ProcessUnlockFL94_продление_блокировки { get; }
        public static LotParticipantUnblockEvent ProcessUnlockFL94_ошибка_обработки { get; }
        public static LotParticipantUnblockEvent Контракт_признание_участника_уклонившимся_от_подписания_контракта { get; }
        public static LotParticipantUnblockEvent Контракт_отправление_контракта_участнику_на_доработку { get; }
        public static LotParticipantUnblockEvent Контракт_заключен { get; }
        public static LotParticipantUnblockEvent Контракт_отказ_от_заключения { get; }
        public static LotParticipantUnblockEvent Результат_комиссии_отказ_в_допеске_к_участию { get; }
        public static LotParticipantUnblockEvent Результат_комиссии_не_соответствует_требованиям { get; }
        
        /// <summary>
        /// Static getter with no initializer, so it stays null unless assigned elsewhere.
        /// </summary>
        public static ORM.Engine.PathsCollection AllBaseAttributes { get; }
    
        /// <summary>
        /// The key is an int, unlike OosInspectionType, which uses a byte key.
        /// </summary>
        public int ID
        {
            get;
            set;
        }
        public string Name { get; set; }
    }
}
