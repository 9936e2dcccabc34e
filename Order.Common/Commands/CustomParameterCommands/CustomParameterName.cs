using System;

namespace Order.Common.Commands.CustomParameterCommands
{
    /// <summary>
    /// Marked Serializable so the name can travel inside serialized commands; the numeric values
    /// are what is stored, so existing numbers must not be renumbered or reused.
    /// </summary>
    [Serializable]
    public enum CustomParameterName
    {
        /// <summary>
        /// Показывать заявки участников закупки Организатору закупки
        /// </summary>
        ShowApplicationsToCustomer = 1,
        /// <summary>
        /// Показывать количество заявок участников закупки Организатору закупки
        /// </summary>
        ShowApplicationsAmountToCustomer = 2,
        /// <summary>
        /// Дублировать извещение о проведении закупки на контактных лиц
        /// </summary>
        DuplicateNoticeToContactPersons = 3,
        /// <summary>
        /// Указывать страну Организатора закупки в соответствии с указанными в договоре предпочтениями
        /// </summary>
        NeedSelectCountryByPreferences = 5,
        /// <summary>
        /// Отправлять сообщение Организатору закупки о запросе документов
        /// </summary>
        SendMessageToCustomerAboutDocRequest = 6,
        /// <summary>
        /// Уведомлять Участника закупки о сроках проводимой процедуры
        /// </summary>
        NotifyResponderAboutDeadLines = 7,
        /// <summary>
        /// Уведомлять Организатора о факте подачи протокола разногласий участником закупки
        /// </summary>
        NotifyOrginizerAboutDisagreementsProtocol = 8,
        /// <summary>
        /// Публикуемые Организатором закупки сообщения могут просматривать только авторизованные пользователи
        /// </summary>
        OnlyOwnNotices = 9,
        /// <summary>
        /// Разрешить отложенную публикацию протокола
        /// </summary>
        EnableDelayProtocolPublication = 10,
        /// <summary>
        /// Заменять непоказанную цену значением "Не указана"
        /// </summary>
        ReplaceNotShowedByNotResponded = 11,
        /// <summary>
        /// Показывать цену
        /// </summary>
        ShowContractPrice = 12,
        /// <summary>
        /// Запрет перезагрузки, при этом содержимое формы не изменяется
        /// </summary>
        Disabled = 13,
        /// <summary>
        /// Показать все
        /// </summary>
        ShowAll = 14,
        /// <summary>
        /// Договор необходимо согласовать
        /// </summary>
        DealRequireAgreement = 15,
        /// <summary>
        /// Договор должен включать номер закупки
        /// </summary>
        DealIncludeTradeNumber = 17,
        /// <summary>
        /// Создавать приглашение для участника после заключения договора с победителем на 2этапе процедуры
        /// </summary>
        DoubleStagedTenderAutoInvite = 18,
        /// <summary>
        /// Включить флаг гарантии в чек-лист проекта контракта
        /// </summary>
        ContractDocumentGuaranteeRequired = 19,
        /// <summary>
        /// Отображать действия (кнопки, ссылки) со стороны второй стороны
        /// </summary>
        ShowContractActionsForSecondParticipant = 20,
        /// <summary>
        /// Запустить процедуры на ФКС (РАД)
        /// </summary>
        RunProceduresOnFks = 21,
        /// <summary>
        /// Время задается по часовому поясу заказчика
        /// </summary>
        SetTradeBeginTimeInReductionCustomerTimeZone = 22,
        /// <summary>
        /// Показывать требуемые действия со стороны Организатора закупки по договорам
        /// </summary>
        ShowRequiredActionByCustomerContracts = 23,
        /// <summary>
        /// Дата раскрытия снижения цены (дата окончания скидки)
        /// </summary>
        AD_UNFOLDING_DATE_CATCHER_DISCOUNT = 24,
        /// <summary>
        /// Запрос документов подлежит отправке
        /// </summary>
        CP_QUERY_IS_TO_BE_DELIVERED = 25
    }
}
