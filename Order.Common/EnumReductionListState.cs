namespace Order.Common
{
    /// <summary>
    /// Состояние записи списка снижений (расторжений) для администратора, вычисляемое по датам записи.
    /// </summary>
    public enum EnumReductionListState
    {
        /// <summary>Состояние не определено</summary>
        Unknown = 0,
        /// <summary>Новая запись поставщика: нет даты подачи</summary>
        NewSupplier,
        /// <summary>Ожидает ответа, текущий участник - инициатор</summary>
        Initiator,
        /// <summary>Ожидает ответа, текущий участник - адресат</summary>
        Addressee,
        /// <summary>Отказано</summary>
        Refuse,
        /// <summary>Согласовано, ожидает обработки, текущий участник - инициатор</summary>
        APInitiator,
        /// <summary>Согласовано, ожидает обработки, текущий участник - адресат</summary>
        APAddressee,
        /// <summary>Завершено</summary>
        Complete,
        /// <summary>Обработано, статус дополнительного соглашения ещё не проставлен</summary>
        ToSetAnnexStatus,
        /// <summary>Уведомление о расторжении</summary>
        TerminateNotice
    }
}
