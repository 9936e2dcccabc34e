using ORM.Engine;
using Order.Common.Config;
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace Order.Common
{
    //[Serializable] declared in Reduction.cs
    public partial class Reduction : BaseObject
    {
        /// <summary>
        /// Returns true for any customer, including null. A caller cannot detect a failed approval
        /// from this result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Утвердить_заказчика_в_списке(Customer customer)
        {
            return true;
        }

        /// <summary>
        /// Returns true for any customer and comment. The comment is not stored anywhere by this
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Отклонить_заказчика_в_списке(Customer customer, string comment)
        {
            return true;
        }

        /// <summary>
        /// Пересчитывает статус группового контракта.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Пересчитать_статус_группового_контракта(Customer customer)
        {
        }

        #region Экспресс-доставка
        /// <summary>
        /// Создание отложенного запроса на формирование письма об экспресс-доставке.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateExpressDelivery()
        {
        }
        #endregion Экспресс-доставка

        #region TotalTradeGuarantee

        /// <summary>
        /// The getter returns null directly rather than calling
        /// CalculateTotalTradeGuaranteeProcedure. The value stays null whether or not
        /// RecalculateTotalTradeGuaranteeData has run.
        /// </summary>
        public string TotalTradeGuaranteeProcedure
        {
            // NoInlining on the accessor keeps the getter a separate call that the JIT never folds
            // into the caller, so it appears by name in stack traces and profilers. The same
            // attribute on every member here has the same effect.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string CalculateTotalTradeGuaranteeProcedure()
        {
            return null;
        }

        /// <summary>
        /// Decimal zero, not null. A template cannot tell an absent guarantee from a zero sum by
        /// this value alone.
        /// </summary>
        public decimal TotalTradeGuaranteeSum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private decimal CalculateTotalTradeGuaranteeSum()
        {
            return 0;
        }

        public string TotalTradeGuaranteeSettlementAccount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string CalculateTotalTradeGuaranteeSettlementAccount()
        {
            return null;
        }

        public string TotalTradeGuaranteePersonalAccount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string CalculateTotalTradeGuaranteePersonalAccount()
        {
            return null;
        }

        public string TotalTradeGuaranteeBIK
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string CalculateTotalTradeGuaranteeBIK()
        {
            return null;
        }
        #endregion

        /// <summary>
        /// Пересчитать данные для вывода в шаблоне обеспечения закупки
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RecalculateTotalTradeGuaranteeData()
        {
        }

        /// <summary>
        /// Returns decimal zero. Any division by this value throws DivideByZeroException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Decimal GetLoweringServicesTotalCostPercent()
        {
            return 0;
        }

        #region Закон

        /// <summary>
        /// Virtual, so a subclass may supply the law. Here the value is always null, and callers
        /// branching on it must handle null.
        /// </summary>
        public virtual FederalLaw FederalLaw
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        #endregion Закон

        #region Получить имена по закону.

        /// <summary>
        /// Получить имя по закону.
        /// </summary>
        public string ReductionNameByFL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        public string ReductionNameByFLAbout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        public string ReductionNameByFLOf
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        #endregion Получить имена по закону.

        /// <summary>
        /// Может ли заказчик разместить протоколы торгов в ЕФ
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanCustomerPublishProtocols()
        {
            // Always true, so the parameterless check never blocks protocol publication.
            return true;
        }

        /// <summary>
        /// Может ли заказчик разместить протоколы торгов в ЕФ
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanCustomerPublishProtocols(Customer customer)
        {
            // Returns true whatever customer is passed, null included, matching the parameterless
            // overload.
            return true;
        }

        /// <summary>
        /// Получить тему результатов проведения торгов
        /// </summary>
        /// <param name="allowedLotParticipantsCount">количество участников лота</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetResultProtocolIsPublishedMessageTheme(int allowedLotParticipantsCount)
        {
            // Returns null for any participant count, including zero or negative.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetSendContractProjectToOperationMessageText(int allowedLotParticipantsCount, DateTime publishingDateTime)
        {
            // Returns null; neither the count nor publishingDateTime affects the result.
            return null;
        }

        /// <summary>
        /// Должен ли быть запущен второй этап
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SecondPhaseHasToBeStarted(DateTime currentTime)
        {
            // Returns true for any currentTime, including DateTime.MinValue. Because
            // StartSecondPhase changes nothing, a repeated check-and-start cycle has no cumulative
            // effect.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartSecondPhase()
        {
        }

        /// <summary>
        /// Присвоить аукциону даты опубликования
        /// </summary>
        /// <param name="currentVersionPublicationDate">Дата публикации текущей версии аукциона</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPublishDates(Reduction prevReduction, DateTimeOffset? currentVersionPublicationDate)
        {
        }

        #region ЭФ

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Generate_ExportIndexNum()
        {
            // Returns 0 on every call, so callers that pass the result on as oldIndexNum receive
            // the same value each time.
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ExportTimeEF(int oldIndexNum)
        {
            // Returns null for any oldIndexNum. Concatenating the result yields an empty segment,
            // while calling a method on it throws.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ExportTimeEFFL44(int oldIndexNum)
        {
            return null;
        }

        #region HELPERS

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddAdmissionResult44FL(XmlTools builder, CommissionResult commissionResult)
        {
        }

        /// <summary>
        /// Returns null for any protocol and notificationObjectTypeId.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetPurchaseDocumentTypeCode(ReductionProtocol protocol, int notificationObjectTypeId)
        {
            return null;
        }

        /// <summary>
        /// baseTag defaults to "cancelReason". The method writes nothing into xmlBuilder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddProtocolCancelReason(XmlTools xmlBuilder, string baseTag = "cancelReason")
        {
        }

        #endregion HELPERS

        /// <summary>
        /// Получение типа экпорта по 223-ФЗ (выбор 1-ого из 3-ёх протоколов ЭФ)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SynkMessageType GetMessageTypeProtocolEF1(NotificationObject notificationObject)
        {
            // Returns null for any notificationObject, including null, so no message type is
            // chosen among the three EF protocols.
            return null;
        }

        /// <summary>
        /// Выгрузка протокола 1-ого ЭФ по 223ФЗ
        /// </summary>
        /// <param name="includeFileContent">нужно ли включать в XML выгрузку содержимое файлов</param>
        /// <param name="oldIndexNum">устаревший индекс</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ExportProtocolEF1(bool includeFileContent, int oldIndexNum, NotificationObject notificationObject, int? versionModification = null)
        {
            // Returns null regardless of includeFileContent and versionModification. A caller
            // writing the result out must handle null.
            return null;
        }

        /// <summary>
        /// Выгрузка протокола 2-ого ЭФ по 223ФЗ
        /// </summary>
        /// <param name="includeFileContent">нужно ли включать в XML выгрузку содержимое файлов</param>
        /// <param name="oldIndexNum">устаревший индекс</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ExportProtocolEF2(bool includeFileContent, int oldIndexNum, NotificationObject notificationObject)
        {
            // Returns null regardless of includeFileContent or the notification object passed.
            return null;
        }

        /// <summary>
        /// Выгрузка признания ЭФ недействительным по 223ФЗ
        /// </summary>
        /// <param name="includeFileContent">нужно ли включать в XML выгрузку содержимое файлов</param>
        /// <param name="oldIndexNum">устаревший индекс</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ExportProtocolEFInvalidation(bool includeFileContent, int oldIndexNum, NotificationObject notificationObject)
        {
            // Returns null regardless of its arguments, like the other EF protocol exports.
            return null;
        }

        /// <summary>
        /// Выгрузка протокола 3-ого ЭФ по 223ФЗ
        /// </summary>
        /// <param name="includeFileContent">нужно ли включать в XML выгрузку содержимое файлов</param>
        /// <param name="oldIndexNum">устаревший индекс</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ExportProtocolEF3(bool includeFileContent, int oldIndexNum, NotificationObject notificationObject, int? versionModification = null)
        {
            // Returns null regardless of versionModification, matching ExportProtocolEF1.
            return null;
        }

        /// <summary>
        /// Выгрузка протокола отмены ЭФ по 223ФЗ
        /// </summary>
        /// <param name="includeFileContent">нужно ли включать в XML выгрузку содержимое файлов</param>
        /// <param name="oldIndexNum">устаревший индекс</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ExportProtocolCancel(bool includeFileContent, string protocolNumber, DocumentFile printForm, string comment, int oldIndexNum, params ChildList[] filesLists)
        {
            // filesLists is an empty array when no lists are passed. The result is null in every
            // case.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ExportProtocol GetExportProtocolType44FL(ExportEvent exportEvent, Reduction reduction)
        {
            // default(ExportProtocol) is null if ExportProtocol is a reference type and its zero
            // value if it is an enum or struct, for any exportEvent and reduction.
            return default(ExportProtocol);
        }

        #endregion ЭФ

        /// <summary>
        /// BeforeDelete does not call base.BeforeDelete(), so deleting a Reduction runs no
        /// base-class cleanup from here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void BeforeDelete()
        {
        }

        /// <summary>
        /// Overrides Initialize without calling base.Initialize(), so whatever BaseObject does in
        /// this hook never runs for a Reduction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Initialize()
        {
        }

        /// <summary>
        /// BeforeSave likewise skips base.BeforeSave(); a save of a Reduction runs no base pre-save
        /// logic from this override.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void BeforeSave()
        {
        }

        #region Пути

        #region All Attributes

        /// <summary>
        /// Возвращает все аттрибуты сущности (для загрузки)
        /// </summary>
        public static PathsCollection AllAttributesWithOutContentFiles
        {
            // Returns null, so passing it as a load path set gives the loader no attribute list.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        public static PathsCollection AllAttributes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        public static PathsCollection AllAttributesForExport
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        /// <summary>
        /// Возвращает все аттрибуты с хранимыми процедурами
        /// </summary>
        public static PathsCollection AllStoredProcedures
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        /// <summary>
        /// The instance property does not delegate to the static AllAttributesWithOutContentFiles.
        /// An override is the only way to supply a non-null value.
        /// </summary>
        public virtual PathsCollection _AllAttributesWithOutContentFiles
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        /// <summary>
        /// Virtual and returning null, independent of the static AllAttributes.
        /// </summary>
        public virtual PathsCollection _AllAttributes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        #endregion All Attributes

        #endregion Пути

        #region Получение

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Reduction FetchByNumberForLastChange(string number, PathsCollection path)
        {
            // Returns null for any number and path set. Callers must treat null as "not found".
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Reduction FetchByNumberAndVersion(string number, int version, PathsCollection paths)
        {
            // Returns null for every number/version pair, including version 0 or negative.
            return null;
        }

        #endregion Получение

        #region Писем

        #region Список получателей письма уведомления

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<BaseObject> Все_получатели_писем_извещения()
        {
            // Returns null rather than an empty list. A foreach over the result throws
            // NullReferenceException, so callers must test for null first.
            return null;
        }

        #endregion Список получателей письма уведомления

        /// <summary>
        /// Добавление письма
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NotificationObject AddNotification(Message message)
        {
            // Every AddNotification overload that returns a NotificationObject returns null, so
            // the result cannot be used to set further notification fields.
            return null;
        }

        /// <summary>
        /// Добавление письма
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NotificationObject AddNotification(int type, DateTime startDate, int? versionModification = null)
        {
            // versionModification defaults to null. The returned object is null whatever type and
            // startDate are.
            return null;
        }

        /// <summary>
        /// Добавление письма для синхронизации с оос
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NotificationObject AddNotification(SynkOOC synk)
        {
            // Returns null for any synk argument, including null.
            return null;
        }

        /// <summary>
        /// Добавление письма по истории регистратора.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddNotification(RegistratorHistory reg_history)
        {
        }

        #endregion Писем

        /// <summary>
        /// Добавление события регистратора
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddRegistrator(RegistratorEventTypes registratorHistoryType, string result = null, string message = null, Customer customer = null, Participant participant = null, params DocumentFile[] openFiles)
        {
        }

        /// <summary>
        /// Возвращает время проведения первого аукциона в закупке
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime Дата_проведения_первого_лота()
        {
            // default(DateTime) equals DateTime.MinValue. Comparisons such as "first lot already
            // started" against the current time therefore always see it as past.
            return default(DateTime);
        }

        /// <summary>
        /// Формирование документа обратная совместимость
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Формирование_документа()
        {
        }

        #region СОБЫТИЯ

        /// <summary>
        /// Получен ООС
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Получено_из_ООС(int synkOocId, string indexId, DateTime occurDate, bool addRegHistory, Reduction historyReduction)
        {
        }

        /// <summary>
        /// Документ отправлен
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Документ_отправлен()
        {
        }

        /// <summary>
        /// Изменение
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Изменение()
        {
        }

        /// <summary>
        /// Добавлено разъяснение
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Добавлено_разъяснение()
        {
        }

        /// <summary>
        /// Принять_на_рассмотрение
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Принять_на_рассмотрение()
        {
        }

        /// <summary>
        /// Отклонено
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Отклонено()
        {
        }

        /// <summary>
        /// Утверждено
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Утверждено()
        {
        }

        /// <summary>
        /// Размещено
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Размещено(bool enableRegistratorHistory)
        {
            // Извещение размещено на площадке: открывается подача заявок.
            PublicationDate = DateTime.Now;
            State = ReductionState.Подача_заявок;
            AddAction(ReductionActionType.Размещено.Name);
            if (enableRegistratorHistory)
                CreateRegistratorHistory(RegistratorEventTypes.i_1002_uvedomlenie_o_rezultatax_publikacii_izveshheniya_o_vnesenii_izmenenij_v_izveshhenie_i__dokumentaciyu_ob_ea_na_etp_confirmation).Save();
            SaveAndSynchProcedure();
        }

        /// <summary>
        /// Перенести неотправленные запросы на разъяснение в прежнюю версию
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Перенести_неотправленные_запросы_на_разъяснение()
        {
        }

        /// <summary>
        /// Отправить в историю
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Отправить_в_историю()
        {
        }

        /// <summary>
        /// Подано_повторно
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Подано_повторно()
        {
        }

        /// <summary>
        /// Размещению не подлежит
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Размещению_не_подлежит()
        {
        }

        /// <summary>
        /// Отмена.
        /// </summary>
        /// <param name="comment">Комментарий</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Cancel(string comment, byte[] protocol)
        {
        }

        /// <summary>
        /// Восстановление.
        /// </summary>
        /// <param name="reason">Текст обоснования восстановления аукциона.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Restore(string reason, string tenderStage, bool fromOos)
        {
        }

        /// <summary>
        /// Возвращает действия аукциона о его отмене
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ReductionAction GetReductionActionAboutCancellation()
        {
            // Returns null, so callers get no cancellation action to read a reason or date from.
            return null;
        }

        /// <summary>
        /// Добавление действий в аукцион по его восстановлению
        /// </summary>
        /// <param name="reason">Обоснование</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddReductionRestoredActions(string reason, bool fromOos)
        {
        }

        /// <summary>
        /// Отправка сообщений об аукционе
        /// </summary>
        /// <param name="reason">Обоснование</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendReductionRestoredMessages(string reason)
        {
        }

        /// <summary>
        /// Внесены изменения
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Внесены_изменения()
        {
        }

        /// <summary>
        /// Внесены изменения
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Внесены_изменения(string comment)
        {
        }
        #endregion СОБЫТИЯ

        #region Разблокировка

        /// <summary>
        /// Событие, сообщающее о блокировке закупки
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Аукцион_заблокирован(ComplaintAction action)
        {
        }

        /// <summary>
        /// Возвращает тему жалобы для записи в историю аукциона в момент блокировки или разблокировки
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetComplaintSubject(Complaint complaint)
        {
            // Returns null for any complaint. A history line built from it gets no subject text.
            return null;
        }

        /// <summary>
        /// Событие, сообщающее о возможности разблокирования закупки.
        /// Реализовано как событие, чтобы в будущем была возможность создать отдельного обработчика событию.
        /// </summary>
        public event EventHandler<EventArgsCanContinue>
            OnUnblocking
        {
            // The add accessor stores nothing, so a handler attached with += is dropped and never
            // invoked. Subscribers cannot influence unblocking through this event.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { }
            // The remove accessor does nothing either, so -= is harmless even for a handler that
            // was never added.
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { }
        }

        /// <summary>
        /// Обработка события, сообщающего о возможности разблокирования закупки.
        /// Заменено на метод вместо обработчика события в целях ускорения работы
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool IsUnblockingAllowed()
        {
            // Returns true on every call, so unblocking is always allowed from this method's point
            // of view.
            return true;
        }

        /// <summary>
        /// Событие, сообщающее о разблокировке закупки
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Аукцион_разблокирован()
        {
        }

        /// <summary>
        /// Разблокировка закупки
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnblockReduction(DateTime unblockingDateTime, bool wasContractBlocked)
        {
        }

        /// <summary>
        /// Уведомление об разблокировке
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendReductionUnblockedNotifications(DateTime unblockingDateTime)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RestoreAfterCancel()
        {
        }

        /// <summary>
        /// Сообщаем аукциону, что появился победитель
        /// </summary>
        /// <param name="lot_part">Победитель</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Появился_победитель(LotParticipant lot_part)
        {
            lot_part.IsWinner = true;
            lot_part.Save();
            WinnerBestOffer = lot_part;
            WinnerParticipant = lot_part.Participant;
            State = ReductionState.Заключение_контрактов;
        }

        #endregion Разблокировка

        #region Опубликовать протокол проведения торгов

        /// <summary>
        /// Опубликовать протокол проведения торгов.
        /// </summary>
        /// <param name="protocolFile">Файл протокола проведения торгов.</param>
        /// <param name="exportNotificationObject">Объект рассылки для выгрузки в ЕФ.</param>
        /// <param name="enableRegistratorHistory">Управляет записью истории регистратора.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Опубликовать_протокол_проведения_торгов(DocumentFile protocolFile, bool enableRegistratorHistory, out NotificationObject exportNotificationObject)
        {
            // C# requires the out parameter to be assigned on every path. Null here means no
            // export notification object was produced, so callers must check it before use.
            exportNotificationObject = null;
        }

        #endregion Опубликовать протокол проведения торгов

        #region Действия с закупкой

        /// <summary>
        /// Returns null; a caller loading with this path set gets no required attributes.
        /// </summary>
        public static PathsCollection RequiredAttributesForAddAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        /// <summary>
        /// Добавление действия с документом закупки.
        /// </summary>
        /// <param name="type">Тип действия</param>
        /// <param name="documentFile">Прикрепленный файл</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddAction(string type, DocumentFile documentFile = null, User user = null, bool signAction = true)
        {
            AddAction(type, null, false, null, documentFile, user, signAction);
        }

        /// <summary>
        /// Добавление действия с документом закупки.
        /// </summary>
        /// <param name="type">Тип действия</param>
        /// <param name="direct_save">Для того, чтобы объект не сохранялся в базе при нахождении пакета в среде выполнения одновременно с объектом документа</param>
        /// <param name="documentFile">Прикрепленный файл</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddAction(string type, bool direct_save, DocumentFile documentFile = null, User user = null, bool signAction = true)
        {
            AddAction(type, null, direct_save, null, documentFile, user, signAction);
        }

        /// <summary>
        /// A literal null as the second argument fits both the DocumentFile and the string comment
        /// overloads and will not compile without a cast. The bool overload is not a candidate for
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddAction(string type, string comment, DocumentFile documentFile = null, User user = null, bool signAction = true)
        {
            AddAction(type, comment, false, null, documentFile, user, signAction);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddAction(string type, string comment, bool directSave, DateTime? actionDate = null,
                              DocumentFile documentFile = null, User user = null, bool signAction = true)
        {
            // The action is stored at once; with directSave the procedure is saved too.
            CreateAction(type, comment, actionDate, directSave, documentFile, user, signAction).Save();
            if (directSave)
                Save();
        }

        /// <summary>
        /// Cоздание действия с документом закупки.
        /// </summary>
        /// <param name="type">Тип действия</param>
        /// <param name="forDirectSave">Для того, чтобы объект не сохранялся в базе при нахождении пакета в среде выполнения одновременно с объектом документа</param>
        /// <param name="documentFile">Прикрепленный файл</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReductionAction CreateAction(string type, string comment, DateTime? actionDate = null, bool forDirectSave = true, DocumentFile documentFile = null, User user = null, bool signAction = true)
        {
            // The action notes the procedure's stage, status and state at this moment; the session's user acts unless one is given.
            return new ReductionAction { Reduction = this, ActionType = type, Comment = comment, ActionDate = actionDate ?? DateTime.Now,
                DocumentFile = documentFile, User = user ?? User.CurrentUser, Stage = Stage, Status = Status, State = State };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddAction(string actionType, int participant_id, DateTime lastOfferTime, byte[] sign, DocumentFile documentFile = null)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddAction(string actionType, int executorId, string executorType, string comment, byte[] sign, DocumentFile documentFile = null)
        {
            AddAction(ID, Stage, Status, actionType, executorId, executorType, comment, sign, documentFile);
        }

        /// <summary>
        /// Same parameters as the overload above with documentFile and sign swapped. A call passing
        /// a literal null as the fifth argument matches both and will not compile without a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddAction(string actionType, int executorId, string executorType, string comment, DocumentFile documentFile, byte[] sign = null)
        {
            AddAction(actionType, executorId, executorType, comment, sign, documentFile);
        }

        /// <summary>
        /// Static overload: it takes the reduction id, stage and status explicitly and needs no
        /// loaded Reduction instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddAction(int reductionId, ReductionStage reductionStage, ReductionStatus reductionStatus,
                                     string actionType, int executorId, string executorType, string comment, byte[] sign, DocumentFile documentFile = null)
        {
            // The executor is a customer or a supplier (participant), as for the contracts' actions.
            var reduction = LoadObject<Reduction>(reductionId);
            var byCustomer = (ContractAction.ExecutorTypeEnum)Enum.Parse(typeof(ContractAction.ExecutorTypeEnum), executorType, true) == ContractAction.ExecutorTypeEnum.Customer;
            new ReductionAction { Reduction = reduction, Stage = reductionStage, Status = reductionStatus, State = reduction == null ? null : reduction.State,
                ActionType = actionType, ActionDate = DateTime.Now, Comment = comment, Signature = sign, DocumentFile = documentFile,
                Customer = byCustomer ? LoadObject<Customer>(executorId) : null, Participant = byCustomer ? null : LoadObject<Participant>(executorId) }.Save();
        }
        #endregion Действия с закупкой

        #region Номер аукциона

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GenerateNumber()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GenerateNumber(int number)
        {
        }

        #endregion Номер аукциона

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(Reduction target)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int DublicateReductionHistory(int purchase_src_id)
        {
            // Returns 0 for any source id, so a caller cannot tell a duplicated history id from a
            // zero result.
            return 0;
        }

        /// <summary>
        /// Заказчики аукциона
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ReductionCustomer> Заказчики_для_веба()
        {
            // Returns null rather than an empty list, so web bindings must guard against null.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LotParticipant CreateLotParticipant(string source)
        {
            // Returns null for any source string.
            return null;
        }

        /// <summary>
        /// Удаление протокола первой части торгов и очистка истории по нему до стадии формирований.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteFirstReductionProtocol(int executorId, string executorType, string comment, byte[] sign, DateTime? considerationStartDate = null)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FirstReductionProtocolReturnInStateFormation(int reductionId, string comment, DateTime? considerationStartDate = null)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReductionProtocol CreateFirstReductionProtocol(bool IsForDelayedPublication = false)
        {
            // IsForDelayedPublication defaults to false. The method returns null either way.
            return null;
        }

        /// <summary>
        /// Создает единственный протокол для торгов с 1 заявкой
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReductionProtocol CreateFirstOrSingleRequestProtocol(bool IsForDelayedPublication = false)
        {
            // Returns null even when exactly one request exists.
            return null;
        }

        /// <summary>
        /// Удалить протокол промежуточных торгов
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteTradeReductionProtocol(int executorId, string executorType, string comment, byte[] sign)
        {
        }

        /// <summary>
        /// Очистка истории промежуточных торгов после удаления протокола их результатов
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearTradeHistory(int executorId, string executorType, string comment, byte[] sign)
        {
        }

        /// <summary>
        /// Создание протокола второй части торгов.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReductionProtocol CreateSecondReductionProtocol(bool IsForDelayedPublication = false)
        {
            // Returns null regardless of IsForDelayedPublication.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteDelayedPublicationSecondReductionProtocol()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteInvalidatedContracts()
        {
        }

        /// <summary>
        /// Удаление протокола второй части торгов и очистка истории по нему до стадии Промежуточных торгов.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteSecondReductionProtocol(int executorId, string executorType, string comment, byte[] sign, DateTime? considerationStartDate = null)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SecondReductionProtocolReturnInStateFormation(int reductionId, string comment, DateTime? considerationStartDate = null)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LotParticipant GetContractor()
        {
            // Returns null, so no contractor is ever reported.
            return null;
        }

        /// <summary>
        /// Возвращает выигравшего участника аукциона.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Participant GetFirstWinnerForContract()
        {
            // Returns null, meaning no winner is found for a contract.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private LotParticipant GetSupplierForContract(ReductionCustomer red_customer)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public decimal GetContractPrice(ReductionCustomer reductionCustomer, LotParticipant contractSupplier,
            bool considerPriceRecomputing = true, bool considerPreference = true)
        {
            // Returns 0 whatever considerPriceRecomputing and considerPreference are set to.
            return 0;
        }

        /// <summary>
        /// Возвращает цену контракта для заказчика, при условии что контрактный участник для него определён
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public decimal GetContractPrice(ReductionCustomer reductionCustomer)
        {
            // Returns 0 even when a contract participant is defined for the customer.
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ExistsParticipantForContract(ReductionCustomer redCustomer)
        {
            // Returns true for any reductionCustomer, including null. GetSupplierForContract still
            // yields null, so a true result does not guarantee a supplier object.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Contract GetContractByReductionCustomer(int reductionCustomerId)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Contract CreateContract(ReductionCustomer reductionCustomer, bool isTriPersonSigning)
        {
            // Returns null for both values of isTriPersonSigning.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NotificationObject Create20DaysToSignContractAreExpiredNotification(Contract contract)
        {
            // Returns null, so no expiry notification is created for the contract.
            return null;
        }

        /// <summary>
        /// Является ли закупка закупкой с протоколом отложенной публикации
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsProtocolDelayedPublication()
        {
            // Always true, so every reduction is reported as having delayed protocol publication.
            return true;
        }

        /// <summary>
        /// Является ли закупка закупкой с необходимостью составления протокола проведения торгов
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsAgreementRequired()
        {
            // Always true.
            return true;
        }

        /// <summary>
        /// Является ли закупка закупкой с необходимостью составления протокола проведения торгов
        /// </summary>
        /// <param name="winner">Победитель в закупке</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsAgreementRequired(LotParticipant winner)
        {
            // Returns true whatever winner is passed, null included, the same as the parameterless
            // overload.
            return true;
        }
    }
}
