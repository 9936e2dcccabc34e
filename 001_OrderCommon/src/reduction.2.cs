using ORM.Engine;
using Order.Common.Config;
using System;
using System.Collections.Generic;
using System.Linq;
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
            // The time of the auction in the form of the procedure's law.
            return IsFL44Reduction() ? ExportTimeEFFL44(oldIndexNum) : ExportTimeEFFL94(oldIndexNum);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ExportTimeEFFL44(int oldIndexNum)
        {
            // Уведомление об изменении даты и времени проведения ЭА.
            var xml = ReductionEFExport.Begin("fcsNotificationEFDateChange", this, oldIndexNum, null, null);
            ReductionEFExport.Element(xml, "auctionTime", TradeBeginDate == default(DateTimeOffset) ? null : TradeBeginDate.ToString("yyyy-MM-ddTHH:mm:sszzz"));
            return ReductionEFExport.End(xml, "fcsNotificationEFDateChange");
        }

        #region HELPERS

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddAdmissionResult44FL(XmlTools builder, CommissionResult commissionResult)
        {
            ReductionEFExport.AddAdmissionResult44FL(builder, commissionResult);
        }

        /// <summary>
        /// The code of the protocol's document type (the trading protocol has no protocol row); a cancelled
        /// publication is the void one. notificationObjectTypeId is the registry message type of the notification.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetPurchaseDocumentTypeCode(ReductionProtocol protocol, int notificationObjectTypeId)
        {
            if (notificationObjectTypeId == SynkMessageType.Отмена_публикации_протоколов.ID || notificationObjectTypeId == SynkMessageType.Извещение_об_отказе_от_проведения_ЭА.ID)
                return PurchaseDocumentTypeCode.ProtocolVoid;
            var typeId = protocol == null || protocol.ProtocolType == null ? 0 : protocol.ProtocolType.ID;
            return typeId == ProtocolType.Протокол_рассмотрения_заявок.ID ? PurchaseDocumentTypeCode.ProtocolQuery
                : typeId == ProtocolType.Протокол_подведения_итогов.ID ? PurchaseDocumentTypeCode.ProtocolResult
                : typeId == ProtocolType.Протокол_рассмотрения_единственной_заявки.ID ? PurchaseDocumentTypeCode.ProtocolSingleParticipant
                : PurchaseDocumentTypeCode.ProtocolTrade;
        }

        /// <summary>
        /// baseTag defaults to "cancelReason": the reason and the date of the procedure's cancellation, when it
        /// is cancelled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddProtocolCancelReason(XmlTools xmlBuilder, string baseTag = "cancelReason")
        {
            var cancellation = GetReductionActionAboutCancellation();
            if (cancellation == null)
                return;
            xmlBuilder.OpenTag(baseTag)
                .AppendIfNotEmpty("reason", cancellation.Comment)
                .AppendIfHasValue("date", cancellation.ActionDate)
                .CloseCurrentTag();
        }

        #endregion HELPERS

        /// <summary>
        /// Получение типа экпорта по 223-ФЗ (выбор 1-ого из 3-ёх протоколов ЭФ)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SynkMessageType GetMessageTypeProtocolEF1(NotificationObject notificationObject)
        {
            // The notified protocol (else the procedure's first one): the single request protocol, the one
            // admitting a single application, or the protocol of the first parts.
            var protocol = notificationObject == null ? null : notificationObject.ReductionProtocol ?? (notificationObject.Reduction == null ? null : notificationObject.Reduction.ProtocolFirstValuation);
            if (protocol != null && protocol.ProtocolType != null && protocol.ProtocolType.ID == ProtocolType.Протокол_рассмотрения_единственной_заявки.ID)
                return SynkMessageType.Протокол_рассмотрения_единственной_заявки_на_участие_в_электронном_аукционе;
            if (protocol != null && protocol.ProtocolLotParticipants.Cast<ProtocolLotParticipant>().Count(p => p.CommissionResult != null && p.CommissionResult.ID == CommissionResult.Допущен_к_участию.ID) == 1)
                return SynkMessageType.Протокол_рассмотрения_заявки_единственного_участника_электронного_аукциона;
            return SynkMessageType.Протокол_рассмотрения_первых_частей_заявок;
        }

        /// <summary>
        /// Выгрузка протокола 1-ого ЭФ по 223ФЗ
        /// </summary>
        /// <param name="includeFileContent">нужно ли включать в XML выгрузку содержимое файлов</param>
        /// <param name="oldIndexNum">устаревший индекс</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ExportProtocolEF1(bool includeFileContent, int oldIndexNum, NotificationObject notificationObject, int? versionModification = null)
        {
            // The form of the procedure's law.
            return IsFL44Reduction()
                ? ExportProtocolEF1FL44_OOS_4_4(includeFileContent, oldIndexNum, notificationObject, versionModification)
                : ExportProtocolEF1FL94(includeFileContent, oldIndexNum);
        }

        /// <summary>
        /// Выгрузка протокола 2-ого ЭФ по 223ФЗ
        /// </summary>
        /// <param name="includeFileContent">нужно ли включать в XML выгрузку содержимое файлов</param>
        /// <param name="oldIndexNum">устаревший индекс</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ExportProtocolEF2(bool includeFileContent, int oldIndexNum, NotificationObject notificationObject)
        {
            return IsFL44Reduction()
                ? ExportProtocolEF2FL44_OOS_4_4(includeFileContent, oldIndexNum, notificationObject)
                : ExportProtocolEF2FL94(includeFileContent, oldIndexNum);
        }

        /// <summary>
        /// Выгрузка признания ЭФ недействительным по 223ФЗ
        /// </summary>
        /// <param name="includeFileContent">нужно ли включать в XML выгрузку содержимое файлов</param>
        /// <param name="oldIndexNum">устаревший индекс</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ExportProtocolEFInvalidation(bool includeFileContent, int oldIndexNum, NotificationObject notificationObject)
        {
            // The registry has this protocol in the 44-ФЗ form only.
            return ExportProtocolEFInvalidationFL44_OOS_5_1(includeFileContent, oldIndexNum, notificationObject);
        }

        /// <summary>
        /// Выгрузка протокола 3-ого ЭФ по 223ФЗ
        /// </summary>
        /// <param name="includeFileContent">нужно ли включать в XML выгрузку содержимое файлов</param>
        /// <param name="oldIndexNum">устаревший индекс</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ExportProtocolEF3(bool includeFileContent, int oldIndexNum, NotificationObject notificationObject, int? versionModification = null)
        {
            return IsFL44Reduction()
                ? ExportProtocolEF3FL44_OOS_4_4(includeFileContent, oldIndexNum, notificationObject, versionModification)
                : ExportProtocolEF3FL94(includeFileContent, oldIndexNum);
        }

        /// <summary>
        /// Выгрузка протокола отмены ЭФ по 223ФЗ
        /// </summary>
        /// <param name="includeFileContent">нужно ли включать в XML выгрузку содержимое файлов</param>
        /// <param name="oldIndexNum">устаревший индекс</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ExportProtocolCancel(bool includeFileContent, string protocolNumber, DocumentFile printForm, string comment, int oldIndexNum, params ChildList[] filesLists)
        {
            // The files of all the lists given (none when no list is passed).
            var files = filesLists.Where(l => l != null).SelectMany(l => l.Cast<BaseObject>()).ToList();
            return IsFL44Reduction()
                ? ExportProtocolCancelFL44_OOS_4_4(includeFileContent, protocolNumber, printForm, comment, oldIndexNum, files)
                : ExportProtocolCancelFL94(includeFileContent, protocolNumber, printForm, comment, oldIndexNum, files);
        }

        /// <summary>
        /// The 44-ФЗ protocol the event exports: the first protocol is the single application's one when one
        /// application was received and the single participant's one when one was admitted (ст. 66, 67);
        /// the trading protocol declares the auction failed when no offer was made (ч. 20 ст. 68).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ExportProtocol GetExportProtocolType44FL(ExportEvent exportEvent, Reduction reduction)
        {
            switch (exportEvent)
            {
                case ExportEvent.FirstProtocolPublished:
                    return reduction.Получить_число_поданных_заявок == 1 ? ExportProtocol.ProtocolEFSingleApp
                        : reduction.Допущенные_заявки_на_участие.Count == 1 ? ExportProtocol.ProtocolEFSinglePart
                        : ExportProtocol.ProtocolEF1;
                case ExportEvent.TradeProtocolPublished:
                    return reduction.HasAnyPriceOffers() ? ExportProtocol.ProtocolEF2 : ExportProtocol.ProtocolEFInvalidation;
                case ExportEvent.SingleRequestProtocolPublished:
                    return ExportProtocol.ProtocolEFSingleApp;
                case ExportEvent.Canceled:
                    return ExportProtocol.ProtocolCancel;
                default:
                    return ExportProtocol.ProtocolEF3;
            }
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
            // Вторые части рассматриваются после публикации протокола: итоговый протокол - в три дня с неё
            // (Крайний_срок_публикации_итогового_протокола); протокол выгружается в ЕФ.
            ProtocolTrade = protocolFile;
            TradeProtocolPublishDate = DateTime.Now;
            State = ReductionState.Подведение_итогов;
            AddAction("Опубликован протокол проведения торгов", protocolFile);
            if (enableRegistratorHistory)
                CreateRegistratorHistory(RegistratorEventTypes.i_7001_publikaciya_protokola_provedeniya_ea_na_etp).Save();
            SaveAndSynchProcedure();
            CalendarEvent.ProtocolTradePublished(this);
            exportNotificationObject = new NotificationObject { Reduction = this, Type = SynkMessageType.Протокол_проведения_ЭА.ID, CreateDate = DateTime.Now, StartDate = DateTime.Now };
            exportNotificationObject.Save();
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
            DeleteProtocols(ProtocolType.Протокол_рассмотрения_заявок, false);
            ProtocolFirstValuation = null;
            AddAction("Удаление протокола рассмотрения заявок", executorId, executorType, comment, sign);
            FirstReductionProtocolReturnInStateFormation(ID, comment, considerationStartDate);
        }

        /// <summary>
        /// Протокол рассмотрения заявок снова формируется: заявки ожидают рассмотрения, процедура - на их рассмотрении.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FirstReductionProtocolReturnInStateFormation(int reductionId, string comment, DateTime? considerationStartDate = null)
        {
            var reduction = LoadObject<Reduction>(reductionId);
            reduction.QueryProtocolPublishDate = null;
            reduction.ReturnProtocolsInStateFormation(ProtocolType.Протокол_рассмотрения_заявок, LotParticipantStatus.Ожидает_рассмотрения,
                ReductionState.Рассмотрение_заявок, considerationStartDate, "Протокол рассмотрения заявок возвращен на формирование", comment,
                LotParticipantStatus.Первая_часть_соответствует, LotParticipantStatus.Первая_часть_не_соответствует);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReductionProtocol CreateFirstReductionProtocol(bool IsForDelayedPublication = false)
        {
            // IsForDelayedPublication: a copy of the protocol for its delayed publication.
            var protocol = CreateProtocol(ProtocolType.Протокол_рассмотрения_заявок, IsForDelayedPublication);
            if (!IsForDelayedPublication)
            {
                ProtocolFirstValuation = protocol;
                Save();
            }
            return protocol;
        }

        /// <summary>
        /// Создает единственный протокол для торгов с 1 заявкой
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReductionProtocol CreateFirstOrSingleRequestProtocol(bool IsForDelayedPublication = false)
        {
            // With more than one request it is the first protocol.
            if (Получить_число_поданных_заявок != 1)
                return CreateFirstReductionProtocol(IsForDelayedPublication);
            var protocol = CreateProtocol(ProtocolType.Протокол_рассмотрения_единственной_заявки, IsForDelayedPublication);
            if (!IsForDelayedPublication)
            {
                ProtocolFirstValuation = protocol;
                Save();
            }
            return protocol;
        }

        /// <summary>
        /// Удалить протокол промежуточных торгов
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteTradeReductionProtocol(int executorId, string executorType, string comment, byte[] sign)
        {
            // The trading has ended and waits for its protocol again.
            ProtocolTrade = null;
            ProtocolTradeNumber = null;
            TradeProtocolPublishDate = null;
            State = ReductionState.Идут_торги;
            AddAction("Удаление протокола проведения торгов", executorId, executorType, comment, sign);
            SaveAndSynchProcedure();
        }

        /// <summary>
        /// Очистка истории промежуточных торгов после удаления протокола их результатов
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearTradeHistory(int executorId, string executorType, string comment, byte[] sign)
        {
            // The offers are deleted, the applications hold none and the trading is to be held again.
            foreach (var offer in SearchByAttributes<Offer>(new System.Collections.Hashtable { { "Reduction", this } }).ToList())
                offer.Delete();
            foreach (var offer in Offers.Cast<BaseObject>().ToList())
                offer.Delete();
            foreach (var lotParticipant in LotParticipants.Where(lp => lp.LastOfferDate != null).ToList())
            {
                lotParticipant.Index = 0;
                lotParticipant.LastOfferDate = null;
                lotParticipant.Save();
            }
            BestPriceValue = 0;
            State = ReductionState.Ожидает_начала_торгов;
            AddAction("Очистка истории торгов", executorId, executorType, comment, sign);
            SaveAndSynchProcedure();
        }

        /// <summary>
        /// Создание протокола второй части торгов.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReductionProtocol CreateSecondReductionProtocol(bool IsForDelayedPublication = false)
        {
            // The admitted applications, considered by the commission of the first protocol.
            var protocol = CreateProtocol(ProtocolType.Протокол_подведения_итогов, IsForDelayedPublication);
            if (IsForDelayedPublication)
                return protocol;
            CopyCommissionFromFirstProtocolToSecond(protocol);
            protocol.Save();
            ProtocolSecondValuation = protocol;
            Save();
            return protocol;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteDelayedPublicationSecondReductionProtocol()
        {
            DeleteProtocols(ProtocolType.Протокол_подведения_итогов, true);
        }

        /// <summary>
        /// A contract not concluded with a participant whose second part no longer conforms is taken off its
        /// customer and deleted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteInvalidatedContracts()
        {
            var conforming = Допущенные_по_второй_части_заявки;
            foreach (var contract in Contracts().Where(c => c.LotParticipant != null && !conforming.Contains(c.LotParticipant)
                && (c.ContractState == null || c.ContractState.ID != ContractState.ConcludedId)))
            {
                foreach (var reductionCustomer in Заказчики_процедуры().Where(rc => rc.Contract == contract))
                {
                    reductionCustomer.Contract = null;
                    reductionCustomer.Save();
                }
                contract.Delete();
            }
        }

        /// <summary>
        /// Удаление протокола второй части торгов и очистка истории по нему до стадии Промежуточных торгов.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteSecondReductionProtocol(int executorId, string executorType, string comment, byte[] sign, DateTime? considerationStartDate = null)
        {
            DeleteProtocols(ProtocolType.Протокол_подведения_итогов, false);
            ProtocolSecondValuation = null;
            AddAction("Удаление протокола подведения итогов", executorId, executorType, comment, sign);
            SecondReductionProtocolReturnInStateFormation(ID, comment, considerationStartDate);
        }

        /// <summary>
        /// Итоговый протокол снова формируется: вторые части допущенных заявок рассматриваются заново, победителя нет.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SecondReductionProtocolReturnInStateFormation(int reductionId, string comment, DateTime? considerationStartDate = null)
        {
            var reduction = LoadObject<Reduction>(reductionId);
            foreach (var winner in reduction.LotParticipants.Where(lp => lp.IsWinner).ToList())
            {
                winner.IsWinner = false;
                winner.Save();
            }
            reduction.WinnerBestOffer = null;
            reduction.WinnerParticipant = null;
            reduction.ResultProtocolPublishDate = null;
            reduction.ReturnProtocolsInStateFormation(ProtocolType.Протокол_подведения_итогов, LotParticipantStatus.Первая_часть_соответствует,
                ReductionState.Подведение_итогов, considerationStartDate, "Протокол подведения итогов возвращен на формирование", comment,
                LotParticipantStatus.Вторая_часть_соответствует, LotParticipantStatus.Вторая_часть_не_соответствует, LotParticipantStatus.Вторая_часть_не_рассмотрена);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LotParticipant GetContractor()
        {
            // The application a contract is made with, else the winner.
            return LotParticipants.FirstOrDefault(lp => lp.IsContractor && !lp.IsCancel) ?? WinnerBestOffer ?? Победитель;
        }

        /// <summary>
        /// Возвращает выигравшего участника аукциона.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Participant GetFirstWinnerForContract()
        {
            return WinnerParticipant ?? (Победитель == null ? null : Победитель.Participant);
        }

        /// <summary>
        /// The best conforming application whose participant has not refused, or been refused, the customer's
        /// contract: the contract goes to the next one then (ч. 14 ст. 70 44-ФЗ).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private LotParticipant GetSupplierForContract(ReductionCustomer red_customer)
        {
            var refused = Contracts().Where(c => Same(c.Customer, red_customer.Customer) && c.ContractState != null
                && (ContractState.ParticipantCancelStates.Contains(c.ContractState) || c.ContractState.ID == ContractState.Участник_признан_уклонившимся_от_подписания.ID
                    || c.ContractState.ID == ContractState.EvadedParticipantId))
                .Select(c => c.LotParticipant).ToList();
            return Получить_победителей.Cast<LotParticipant>().FirstOrDefault(lp => !refused.Contains(lp));
        }

        /// <summary>
        /// The supplier's offer (with its preference when considered; the initial price without an offer), the
        /// customer's share of it in proportion to its maximal price; a recomputed price is the one the
        /// customer's contract holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public decimal GetContractPrice(ReductionCustomer reductionCustomer, LotParticipant contractSupplier,
            bool considerPriceRecomputing = true, bool considerPreference = true)
        {
            var contract = considerPriceRecomputing && ContractPriceRecomputed == true ? GetContractByReductionCustomer(reductionCustomer.ID) : null;
            if (contract != null)
                return contract.ContractPrice;
            var startPrice = Начальная_цена_торгов;
            var price = considerPreference && contractSupplier.PriceWithPreference != null ? contractSupplier.PriceWithPreference.Value
                : contractSupplier.LastOfferDate != null ? contractSupplier.Index
                : startPrice;
            return startPrice == 0 || reductionCustomer.MaxPrice == 0 || reductionCustomer.MaxPrice == startPrice
                ? price
                : Math.Round(price * reductionCustomer.MaxPrice / startPrice, 2);
        }

        /// <summary>
        /// Возвращает цену контракта для заказчика, при условии что контрактный участник для него определён
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public decimal GetContractPrice(ReductionCustomer reductionCustomer)
        {
            // Without a contract participant the price is 0.
            var supplier = GetSupplierForContract(reductionCustomer);
            return supplier == null ? 0 : GetContractPrice(reductionCustomer, supplier);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ExistsParticipantForContract(ReductionCustomer redCustomer)
        {
            return GetSupplierForContract(redCustomer) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Contract GetContractByReductionCustomer(int reductionCustomerId)
        {
            // The customer's contract, else the latest contract made for its record.
            var reductionCustomer = Заказчики_процедуры().FirstOrDefault(rc => rc.ID == reductionCustomerId);
            return reductionCustomer == null ? null
                : reductionCustomer.Contract ?? Contracts().LastOrDefault(c => c.ReductionCustomer == reductionCustomer);
        }

        /// <summary>
        /// The customer's contract with the participant it goes to, at that participant's price; the contract is
        /// forming and is the customer's contract of the procedure. Null when no participant is left for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Contract CreateContract(ReductionCustomer reductionCustomer, bool isTriPersonSigning)
        {
            var supplier = GetSupplierForContract(reductionCustomer);
            if (supplier == null)
                return null;
            var contract = new Contract
            {
                Reduction = this, ReductionCustomer = reductionCustomer, Customer = reductionCustomer.Customer,
                LotParticipant = supplier, Participant = supplier.Participant, ContractPrice = GetContractPrice(reductionCustomer, supplier),
                ContractState = ContractState.Формируется, ContractCreateDate = DateTime.Now, Subject = ContractSubject ?? Subject,
                Guid = System.Guid.NewGuid().ToString(), IsTriPersonSigning = isTriPersonSigning
            };
            contract.Save();
            reductionCustomer.Contract = contract;
            reductionCustomer.Save();
            supplier.IsContractor = true;
            supplier.Save();
            return contract;
        }

        /// <summary>
        /// The notice to the contract's parties that the twenty days to sign it, from the participant's signature,
        /// are over; it starts then and is saved by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NotificationObject Create20DaysToSignContractAreExpiredNotification(Contract contract)
        {
            var notificationObject = contract.AddNotification(Order.Common.MessageObject.Common.Contract.Factories.MessageFactory.Contract_20DaysToSignContractAreExpired,
                contract.ContractSignByParticipant.AddDays(20));
            notificationObject.Contract = contract;
            notificationObject.Reduction = this;
            return notificationObject;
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
