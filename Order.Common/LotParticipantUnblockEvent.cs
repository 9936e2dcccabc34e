/*
 * A reference-data type built on ORM.Engine.BaseObject: each instance is one named row with an
 * integer ID and a Name, and the static properties below give code a fixed handle on specific
 * rows. Each property passes its hard-coded ID to the inherited GetPregeneratedObject, so the only
 * link between a property and its row is that number. The IDs run from 1 to 33 with no gaps or
 * repeats. Static members are not part of an instance's serialized state, so the handles are not
 * written out with a [Serializable] instance.
 */
using System;

using Order.Common;
using System.Xml.Serialization;

namespace Order.Common
{
    [Serializable]
    public partial class LotParticipantUnblockEvent : ORM.Engine.BaseObject
    {
        /// <summary>
        /// Each property reads its stored row (IDs chosen, see ReferenceRows.txt).
        /// </summary>
        public static LotParticipantUnblockEvent Аукцион_отменен { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(1); } }
        public static LotParticipantUnblockEvent Оператор_отправка_на_выполнение { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(2); } }
        public static LotParticipantUnblockEvent Импорт_транзакций_зачислены_кредитные_средства_на_счет_поставщика { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(3); } }
        public static LotParticipantUnblockEvent Заявка_отозвана_участником { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(4); } }
        public static LotParticipantUnblockEvent Заявка_отклонена { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(5); } }
        public static LotParticipantUnblockEvent Отказано_в_согласовании_Контролирующим_органом { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(6); } }
        public static LotParticipantUnblockEvent Публикация_протокола_проведения_торгов { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(7); } }
        public static LotParticipantUnblockEvent Публикация_протокола_подведения_итогов { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(8); } }
        /// <summary>
        /// IDs 9 to 13 share the ч2 prefix, and the same five suffixes repeat in the same order
        /// under ч1 at IDs 14 to 18. Each ч1 ID is therefore its ч2 counterpart plus 5: the ч2
        /// подведения_итогов entry is 11 and its ч1 counterpart is 16.
        /// </summary>
        public static LotParticipantUnblockEvent Исполнение_предписания_ч2_cброс_протокола_рассмотрения_первых_частей_заявок { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(9); } }
        public static LotParticipantUnblockEvent Исполнение_предписания_ч2_cброс_протокола_проведения_торгов { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(10); } }
        public static LotParticipantUnblockEvent Исполнение_предписания_ч2_cброс_протокола_подведения_итогов { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(11); } }
        public static LotParticipantUnblockEvent Исполнение_предписания_ч2_cброс_контрактов { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(12); } }
        public static LotParticipantUnblockEvent Исполнение_предписания_ч2_cброс_истории_торгов { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(13); } }
        public static LotParticipantUnblockEvent Исполнение_предписания_ч1_cброс_протокола_рассмотрения_первых_частей_заявок { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(14); } }
        public static LotParticipantUnblockEvent Исполнение_предписания_ч1_cброс_протокола_проведения_торгов { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(15); } }
        public static LotParticipantUnblockEvent Исполнение_предписания_ч1_cброс_протокола_подведения_итогов { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(16); } }
        public static LotParticipantUnblockEvent Исполнение_предписания_ч1_cброс_контрактов { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(17); } }
        public static LotParticipantUnblockEvent Исполнение_предписания_ч1_cброс_истории_торгов { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(18); } }
        /// <summary>
        /// ID 19 shares the Исполнение_предписания prefix but lies outside the 9–18 block above, so
        /// a range check over 9–18 does not include it.
        /// </summary>
        public static LotParticipantUnblockEvent Исполнение_предписания_Заявка_отклонена_по_сбросу_аукциона { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(19); } }
        public static LotParticipantUnblockEvent Обработка_заявок_на_участие_снятие_блокировки { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(20); } }
        public static LotParticipantUnblockEvent Обработка_заявок_на_участие_продление_блокировки { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(21); } }
        /// <summary>
        /// IDs 22 to 24 carry the ProcessUnlockFL44 prefix, and the ProcessUnlockFL94 entries take
        /// 26 and 27 after ID 25. The two prefixes therefore do not form one contiguous range.
        /// </summary>
        public static LotParticipantUnblockEvent ProcessUnlockFL44_простановка_следующей_даты_разблокировки_lotParticipant_IsMaintanenceBlocked_true { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(22); } }
        public static LotParticipantUnblockEvent ProcessUnlockFL44_убирание_следующей_даты_разблокировки_lotParticipant_IsMaintanenceBlocked_false { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(23); } }
        public static LotParticipantUnblockEvent ProcessUnlockFL44_ошибка_обработки { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(24); } }
        public static LotParticipantUnblockEvent ProcessUnlock_проставление_кредитной_разблокировки { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(25); } }
        public static LotParticipantUnblockEvent ProcessUnlockFL94_продление_блокировки { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(26); } }
        public static LotParticipantUnblockEvent ProcessUnlockFL94_ошибка_обработки { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(27); } }
        /// <summary>
        /// IDs 28 to 31 make up the Контракт group, in the order shown.
        /// </summary>
        public static LotParticipantUnblockEvent Контракт_признание_участника_уклонившимся_от_подписания_контракта { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(28); } }
        public static LotParticipantUnblockEvent Контракт_отправление_контракта_участнику_на_доработку { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(29); } }
        public static LotParticipantUnblockEvent Контракт_заключен { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(30); } }
        public static LotParticipantUnblockEvent Контракт_отказ_от_заключения { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(31); } }
        /// <summary>
        /// The two Результат_комиссии entries take IDs 32 and 33, and 33 is the highest ID in use.
        /// </summary>
        public static LotParticipantUnblockEvent Результат_комиссии_отказ_в_допеске_к_участию { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(32); } }
        public static LotParticipantUnblockEvent Результат_комиссии_не_соответствует_требованиям { get { return GetPregeneratedObject<LotParticipantUnblockEvent>(33); } }
        
        /// <summary>
        /// This is a getter-only static auto-property, so only an initializer or static constructor
        /// of this type can assign it, in any part of this partial class.
        /// </summary>
        public static ORM.Engine.PathsCollection AllBaseAttributes { get; }
    
        /// <summary>
        /// This is the row key that the static properties look up; they expect rows whose ID equals
        /// their numbers, 1 through 33.
        /// </summary>
        public int ID
        {
            get;
            set;
        }
        /// <summary>
        /// Name is a plain settable string with no check here, so it may be null or empty, and
        /// nothing ties it to the name of the property that returns the row.
        /// </summary>
        public string Name { get; set; }
    }
}
