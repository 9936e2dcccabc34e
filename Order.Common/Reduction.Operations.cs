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
        /// Утвердить процедуру заказчиком из списка заказчиков. False, если заказчика нет в списке на
        /// утверждение.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Утвердить_заказчика_в_списке(Customer customer)
        {
            if (!Вопрос_Есть_ли_в_списке_заказчик_на_утверждение(customer))
                return false;

            var record = Запись_заказчика(customer);
            record.State = CommonState.Утвержден;
            record.Save();
            Пересчитать_статус_группового_контракта(customer);
            return true;
        }

        /// <summary>
        /// Отклонить процедуру заказчиком из списка заказчиков; комментарий - причина отклонения в записи
        /// заказчика. False, если заказчика нет в списке на утверждение.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Отклонить_заказчика_в_списке(Customer customer, string comment)
        {
            if (!Вопрос_Есть_ли_в_списке_заказчик_на_утверждение(customer))
                return false;

            var record = Запись_заказчика(customer);
            record.State = CommonState.Отклонен;
            record.RejectReason = comment;
            record.Save();
            Пересчитать_статус_группового_контракта(customer);
            return true;
        }

        /// <summary>
        /// Пересчитывает статус группового контракта.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Пересчитать_статус_группового_контракта(Customer customer)
        {
            // Процедура утверждена, когда ее утвердили все заказчики списка, и отклонена отказом любого из них.
            if (Вопрос_Все_ли_заказчики_утвердили_аукцион())
                Утверждено();
            else if (Same(Запись_заказчика(customer)?.State, CommonState.Отклонен))
            {
                RejectReason = Запись_заказчика(customer).RejectReason;
                Отклонено();
            }
        }

        #region Экспресс-доставка
        /// <summary>
        /// Создание отложенного запроса на формирование письма об экспресс-доставке.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateExpressDelivery()
        {
            // Письмо организатору и победителю уходит при обработке отложенного уведомления.
            var message = Message.Создать_письмо((BaseObject)null, "Экспресс-доставка документов по процедуре № " + Number,
                string.Format("Документы по процедуре № {0} «{1}» направляются экспресс-доставкой.", Number, Subject), true, reduction: this);
            message.Customer = Customer;
            message.Participant = WinnerParticipant;
            AddNotification(message);
        }
        #endregion Экспресс-доставка

        #region TotalTradeGuarantee

        /// <summary>
        /// Порядок внесения обеспечения заявок заказчиков, которым оно требуется (разные - через точку с
        /// запятой). Значения обеспечения считаются при первом чтении и пересчитываются
        /// RecalculateTotalTradeGuaranteeData.
        /// </summary>
        public string TotalTradeGuaranteeProcedure
        {
            // NoInlining on the accessor keeps the getter a separate call that the JIT never folds
            // into the caller, so it appears by name in stack traces and profilers. The same
            // attribute on every member here has the same effect.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { EnsureTotalTradeGuaranteeData(); return _totalTradeGuaranteeProcedure; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string CalculateTotalTradeGuaranteeProcedure()
        {
            return TradeGuaranteeValues(rc => rc.TradeGuaranteeProcedure);
        }

        /// <summary>
        /// Сумма обеспечения заявок заказчиков, которым оно требуется.
        /// </summary>
        public decimal TotalTradeGuaranteeSum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { EnsureTotalTradeGuaranteeData(); return _totalTradeGuaranteeSum; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private decimal CalculateTotalTradeGuaranteeSum()
        {
            return Заказчики_процедуры().Where(rc => rc.TradeGuaranteeRequired).Sum(rc => rc.TradeGuaranteeSum ?? 0);
        }

        public string TotalTradeGuaranteeSettlementAccount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { EnsureTotalTradeGuaranteeData(); return _totalTradeGuaranteeSettlementAccount; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string CalculateTotalTradeGuaranteeSettlementAccount()
        {
            return TradeGuaranteeValues(rc => rc.TradeGuaranteeSettlementAccount);
        }

        public string TotalTradeGuaranteePersonalAccount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { EnsureTotalTradeGuaranteeData(); return _totalTradeGuaranteePersonalAccount; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string CalculateTotalTradeGuaranteePersonalAccount()
        {
            return TradeGuaranteeValues(rc => rc.TradeGuaranteePersonalAccount);
        }

        public string TotalTradeGuaranteeBIK
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { EnsureTotalTradeGuaranteeData(); return _totalTradeGuaranteeBIK; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string CalculateTotalTradeGuaranteeBIK()
        {
            return TradeGuaranteeValues(rc => rc.TradeGuaranteeBIK);
        }

        /// <summary>Различные заданные значения реквизита обеспечения заявок заказчиков, которым оно требуется; null, если их нет.</summary>
        private string TradeGuaranteeValues(Func<ReductionCustomer, string> value)
        {
            var values = Заказчики_процедуры().Where(rc => rc.TradeGuaranteeRequired).Select(value).Where(v => !string.IsNullOrEmpty(v)).Distinct().ToList();
            return values.Count == 0 ? null : string.Join("; ", values);
        }

        private void EnsureTotalTradeGuaranteeData()
        {
            if (!_totalTradeGuaranteeCalculated)
                RecalculateTotalTradeGuaranteeData();
        }

        private bool _totalTradeGuaranteeCalculated;
        private string _totalTradeGuaranteeProcedure;
        private decimal _totalTradeGuaranteeSum;
        private string _totalTradeGuaranteeSettlementAccount;
        private string _totalTradeGuaranteePersonalAccount;
        private string _totalTradeGuaranteeBIK;
        #endregion

        /// <summary>
        /// Пересчитать данные для вывода в шаблоне обеспечения закупки
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RecalculateTotalTradeGuaranteeData()
        {
            _totalTradeGuaranteeProcedure = CalculateTotalTradeGuaranteeProcedure();
            _totalTradeGuaranteeSum = CalculateTotalTradeGuaranteeSum();
            _totalTradeGuaranteeSettlementAccount = CalculateTotalTradeGuaranteeSettlementAccount();
            _totalTradeGuaranteePersonalAccount = CalculateTotalTradeGuaranteePersonalAccount();
            _totalTradeGuaranteeBIK = CalculateTotalTradeGuaranteeBIK();
            _totalTradeGuaranteeCalculated = true;
        }

        /// <summary>
        /// Процент снижения цены контракта от начальной цены торгов (0 без начальной цены).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Decimal GetLoweringServicesTotalCostPercent()
        {
            var startPrice = Начальная_цена_торгов;
            return startPrice == 0 ? 0 : Math.Round((startPrice - Цена_контракта) / startPrice * 100, 2);
        }

        #region Закон

        /// <summary>
        /// Virtual, so a subclass may supply the law (FL44Reduction - 44-ФЗ). Торги этого класса
        /// проводятся по 94-ФЗ.
        /// </summary>
        public virtual FederalLaw FederalLaw
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FederalLaw.ФЗ94; }
        }

        #endregion Закон

        #region Получить имена по закону.

        /// <summary>
        /// Получить имя по закону.
        /// </summary>
        public string ReductionNameByFL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return IsFL44 ? "электронный аукцион" : "открытый аукцион в электронной форме"; }
        }

        public string ReductionNameByFLAbout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return IsFL44 ? "об электронном аукционе" : "об открытом аукционе в электронной форме"; }
        }

        public string ReductionNameByFLOf
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return IsFL44 ? "электронного аукциона" : "открытого аукциона в электронной форме"; }
        }

        private bool IsFL44 => FederalLaw != null && FederalLaw.ID == (int)FederalLaws.FZ44;

        #endregion Получить имена по закону.

        /// <summary>
        /// Может ли заказчик разместить протоколы торгов в ЕФ
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanCustomerPublishProtocols()
        {
            // The customer of the current session.
            return CanCustomerPublishProtocols(Customer.AsCustomer());
        }

        /// <summary>
        /// Может ли заказчик разместить протоколы торгов в ЕФ
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanCustomerPublishProtocols(Customer customer)
        {
            // Протоколы размещает организатор, а заказчик из списка заказчиков - если организатор делегировал ему их публикацию.
            return customer != null && (Same(customer, Customer)
                || Запись_заказчика(customer) != null && Customer != null && Customer.IsProtocolPublicationDelegated(customer));
        }

        /// <summary>
        /// Получить тему результатов проведения торгов
        /// </summary>
        /// <param name="allowedLotParticipantsCount">количество участников лота</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetResultProtocolIsPublishedMessageTheme(int allowedLotParticipantsCount)
        {
            // С одной допущенной заявкой (или без них) торги не состоялись.
            var theme = string.Format("Опубликован протокол подведения итогов {0} № {1}", ReductionNameByFLOf, Number);
            return allowedLotParticipantsCount > 1 ? theme
                : theme + (allowedLotParticipantsCount == 1 ? ": торги признаны несостоявшимися, допущена одна заявка" : ": торги признаны несостоявшимися, допущенных заявок нет");
        }

        /// <summary>
        /// Текст заказчику о направлении проекта контракта: пять дней с публикации итогового протокола
        /// (ч. 2 ст. 70 44-ФЗ); без допущенных заявок контракт не заключается.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetSendContractProjectToOperationMessageText(int allowedLotParticipantsCount, DateTime publishingDateTime)
        {
            var text = string.Format("Протокол подведения итогов {0} № {1} опубликован {2:dd.MM.yyyy HH:mm}.", ReductionNameByFLOf, Number, publishingDateTime);
            return allowedLotParticipantsCount < 1
                ? text + " Допущенных заявок нет, контракт не заключается."
                : text + string.Format(" Направьте проект контракта участнику, с которым заключается контракт, до {0:dd.MM.yyyy HH:mm}.", publishingDateTime.AddDays(5));
        }

        /// <summary>
        /// Должен ли быть запущен второй этап
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SecondPhaseHasToBeStarted(DateTime currentTime)
        {
            // Основное время торгов лота истекло, а второй этап (время окончания зафиксировано) еще не начат.
            return В_состоянии(ReductionState.Идут_торги) && !IsEndTimeFixed && ReductionLot != null
                   && ReductionLot.EndTime != default(DateTime) && ReductionLot.EndTime <= currentTime;
        }

        /// <summary>
        /// Второй этап: десять минут с окончания торгов участники подают предложения не ниже лучшего
        /// (ч. 19 ст. 68 44-ФЗ); время окончания фиксируется.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartSecondPhase()
        {
            ReductionLot.EndTime = ReductionLot.EndTime.AddMinutes(10);
            ReductionLot.EndTimeFixed = true;
            ReductionLot.Save();
            IsEndTimeFixed = true;
            SaveAndSynchProcedure();
        }

        /// <summary>
        /// Присвоить аукциону даты опубликования
        /// </summary>
        /// <param name="currentVersionPublicationDate">Дата публикации текущей версии аукциона</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPublishDates(Reduction prevReduction, DateTimeOffset? currentVersionPublicationDate)
        {
            // Датой публикации остается дата первой редакции; дата текущей - дата изменения.
            var current = currentVersionPublicationDate?.DateTime ?? DateTime.Now;
            PublicationDate = prevReduction != null && prevReduction.PublicationDate != default(DateTime) ? prevReduction.PublicationDate : current;
            if (prevReduction != null)
                ChangeDate = LastChangeDate = current;
        }

        #region ЭФ

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Generate_ExportIndexNum()
        {
            // The next export number of the procedure, kept in ExportIndexNum.
            return ++ExportIndexNum;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ExportTimeEF(int oldIndexNum)
        {
            // The time of the auction in the form of the procedure's law.
            return IsFL44 ? ExportTimeEFFL44(oldIndexNum) : ExportTimeEFFL94(oldIndexNum);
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
            return IsFL44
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
            return IsFL44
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
            return IsFL44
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
            return IsFL44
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
            // Null when there is no procedure with the number.
            return FetchByNumberAndVersion(number, LAST_VERSION, path);
        }

        /// <summary>
        /// Редакция процедуры по номеру: версия - номер изменения, LAST_VERSION - последняя (при равных -
        /// действующая, а не ушедшая в историю). Null, если ее нет.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Reduction FetchByNumberAndVersion(string number, int version, PathsCollection paths)
        {
            var versions = SearchByAttributes<Reduction>(new System.Collections.Hashtable { { "Number", number } });
            return version == LAST_VERSION
                ? versions.OrderBy(r => r.ChangeNumber).ThenBy(r => !r.IsChangeHistory).LastOrDefault()
                : versions.OrderBy(r => r.IsChangeHistory).FirstOrDefault(r => r.ChangeNumber == version);
        }

        #endregion Получение

        #region Писем

        #region Список получателей письма уведомления

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<BaseObject> Все_получатели_писем_извещения()
        {
            // Организатор, заказчики из списка заказчиков и участники, подавшие заявки; каждый один раз.
            var receivers = new List<BaseObject>();
            if (Customer != null)
                receivers.Add(Customer);
            receivers.AddRange(Заказчики_процедуры().Select(rc => rc.Customer).Where(c => c != null));
            receivers.AddRange(Полученные_заявки_на_участие.Cast<LotParticipant>().Select(lp => lp.Participant).Where(p => p != null));
            return receivers.Distinct().ToList();
        }

        #endregion Список получателей письма уведомления

        /// <summary>
        /// Добавление письма
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NotificationObject AddNotification(Message message)
        {
            // Every overload stores the notification of the procedure and returns it, so further
            // notification fields can be set on the result.
            return StoreNotification(new NotificationObject { ActionMessage = message, StartDate = message.Date != default(DateTime) ? message.Date : DateTime.Now });
        }

        /// <summary>
        /// Добавление письма
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NotificationObject AddNotification(int type, DateTime startDate, int? versionModification = null)
        {
            // versionModification defaults to null; the modification's version goes into ParametrInt.
            return StoreNotification(new NotificationObject { Type = type, StartDate = startDate, ParametrInt = versionModification });
        }

        /// <summary>
        /// Добавление письма для синхронизации с оос
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NotificationObject AddNotification(SynkOOC synk)
        {
            return StoreNotification(new NotificationObject { ActionSynkOOC = synk, StartDate = DateTime.Now });
        }

        /// <summary>
        /// Добавление письма по истории регистратора.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddNotification(RegistratorHistory reg_history)
        {
            StoreNotification(new NotificationObject { RegistratorHistory = reg_history, StartDate = DateTime.Now });
        }

        private NotificationObject StoreNotification(NotificationObject notification)
        {
            notification.Reduction = this;
            notification.CreateDate = DateTime.Now;
            notification.Save();
            return notification;
        }

        #endregion Писем

        /// <summary>
        /// Добавление события регистратора
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddRegistrator(RegistratorEventTypes registratorHistoryType, string result = null, string message = null, Customer customer = null, Participant participant = null, params DocumentFile[] openFiles)
        {
            var history = RegistratorHistory.Create(registratorHistoryType, DateTime.Now, this, customer, participant, infoMessage: message, openFiles: openFiles);
            history.AnswerResult = result;
            history.Save();
        }

        /// <summary>
        /// Возвращает время проведения первого аукциона в закупке
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime Дата_проведения_первого_лота()
        {
            // The procedure's trade begin, else its lot's; default(DateTime) when neither is set.
            return TradeBeginDate != default(DateTimeOffset) ? TradeBeginDate.DateTime : ReductionLot?.TradeBeginDate ?? default(DateTime);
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
            // Редакция извещения получена из ООС: прежняя уходит в историю, ООС получает подтверждение.
            if (historyReduction != null)
            {
                ChangeNumber = historyReduction.ChangeNumber + 1;
                ChangePrevReduction = historyReduction.ID;
                historyReduction.Отправить_в_историю();
            }
            var synk = LoadObject<SynkOOC>(synkOocId);
            if (synk != null)
                AddNotification(synk);
            AddAction(ReductionActionType.Создан.Name, "Получено из ООС: " + indexId, false, occurDate);
            if (addRegHistory)
                RegistratorHistory.Create(historyReduction == null
                    ? RegistratorEventTypes.i_1001_poluchenie_izveshheniya_ob_ea__izveshheniya_o_vnesenii_izmenenij_v_izveshhenie_i_dokumentaciyu_ob_ea_ot_oos
                    : RegistratorEventTypes.i_2001_poluchenie_izveshheniya_o_vnesenii_izmenenij_v_izveshhenie_i__dokumentaciyu_ob_ea_ot_oos, occurDate, this, infoMessage: indexId).Save();
            SaveAndSynchProcedure();
        }

        /// <summary>
        /// Документ отправлен
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Документ_отправлен()
        {
            // Извещение направлено оператору и ждет рассмотрения.
            Stage = Stage ?? ReductionStage.Формируется;
            CustomerManagerStatus = CommonState.На_рассмотрении;
            AddAction(ReductionActionType.Документ_отправлен.Name);
            SaveAndSynchProcedure();
        }

        /// <summary>
        /// Изменение
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Изменение()
        {
            // Изменение извещения: прежняя редакция остается в истории, номер изменения растет.
            ChangePrevReduction = DublicateReductionHistory(ID);
            ChangeNumber++;
            ChangeDate = DateTime.Now;
            CustomerManagerStatus = CommonState.Формирование;
            AddAction(ReductionActionType.Формирование_документа.Name, "Изменение извещения");
            SaveAndSynchProcedure();
        }

        /// <summary>
        /// Добавлено разъяснение
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Добавлено_разъяснение()
        {
            IsContainsExplanations = true;
            LastChangeDate = DateTime.Now;
            AddRegistrator(RegistratorEventTypes.i_4002_uvedomlenie_o_rezultatax_publikacii_razyasnenij_polozhenij_dokumentacii_ob_ea_na_etp_confirmation);
            SaveAndSynchProcedure();
        }

        /// <summary>
        /// Принять_на_рассмотрение
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Принять_на_рассмотрение()
        {
            // Заказчики списка, еще не рассматривавшие извещение, получают его на утверждение.
            CustomerManagerStatus = CommonState.На_рассмотрении;
            foreach (var record in Заказчики_процедуры().Where(rc => rc.State == null || Same(rc.State, CommonState.Формирование)))
            {
                record.State = CommonState.На_рассмотрении;
                record.Save();
            }
            AddAction(ReductionActionType.Принято_на_рассмотрение.Name);
            SaveAndSynchProcedure();
        }

        /// <summary>
        /// Отклонено
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Отклонено()
        {
            CustomerManagerStatus = CommonState.Отклонен;
            AddAction(ReductionActionType.Отклонено.Name, RejectReason);
            SaveAndSynchProcedure();
        }

        /// <summary>
        /// Утверждено
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Утверждено()
        {
            CustomerManagerStatus = CommonState.Утвержден;
            AddAction(ReductionActionType.Утверждено.Name);
            SaveAndSynchProcedure();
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
            // Запросы, не направленные заказчику и не исполненные, относятся к прежней редакции.
            var previous = LoadObject<Reduction>(ChangePrevReduction);
            if (previous == null)
                return;

            foreach (var request in SearchByAttributes<RequestForClarificationDoc>(new System.Collections.Hashtable { { "Reduction", this } })
                         .Where(r => !r.IsRedirected && !r.IsExecuted).ToList())
            {
                request.Reduction = previous;
                request.ReductionChangeNumber = previous.ChangeNumber;
                request.Save();
            }
        }

        /// <summary>
        /// Отправить в историю
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Отправить_в_историю()
        {
            IsChangeHistory = true;
            SaveAndSynchProcedure();
        }

        /// <summary>
        /// Подано_повторно
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Подано_повторно()
        {
            // Отклоненное извещение подано снова: отклонившие его заказчики рассматривают его заново.
            RejectReason = null;
            CustomerManagerStatus = CommonState.На_рассмотрении;
            foreach (var record in Заказчики_процедуры().Where(rc => Same(rc.State, CommonState.Отклонен)))
            {
                record.State = CommonState.На_рассмотрении;
                record.Save();
            }
            AddAction(ReductionActionType.Подано_повторно.Name);
            SaveAndSynchProcedure();
        }

        /// <summary>
        /// Размещению не подлежит
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Размещению_не_подлежит()
        {
            CustomerManagerStatus = CommonState.Отменен;
            AddAction(ReductionActionType.Размещению_не_подлежит.Name, RejectReason);
            SaveAndSynchProcedure();
        }

        /// <summary>
        /// Отмена.
        /// </summary>
        /// <param name="comment">Комментарий</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Cancel(string comment, byte[] protocol)
        {
            // Протокол отмены хранится среди файлов отмены. Действие об отмене запоминает состояние и
            // стадию до нее: по ним процедура восстанавливается.
            ReductionFile protocolFile = null;
            if (protocol != null)
            {
                protocolFile = new ReductionFile { Name = "Протокол отмены", FileName = "Протокол отмены", Content = protocol, UploadDate = DateTime.Now };
                protocolFile.Save();
                CancelFiles.Add(protocolFile);
            }
            AddAction(ReductionActionType.Отмена_аукциона.Name, comment, protocolFile);
            State = ReductionState.Отменен;
            Stage = ReductionStage.Отменен;
            AddRegistrator(RegistratorEventTypes.i_19001_otpravka_uvedomlenij_o_publikacii_izveshheniya_ob_otkaze_ot_provedeniya_ea_uchastnikam__podavshim_zayavki, message: comment);
            Известить("Процедура № " + Number + " отменена", string.Format("Процедура № {0} «{1}» отменена. {2}", Number, Subject, comment));
            SaveAndSynchProcedure();
        }

        /// <summary>
        /// Восстановление.
        /// </summary>
        /// <param name="reason">Текст обоснования восстановления аукциона.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Restore(string reason, string tenderStage, bool fromOos)
        {
            // Восстанавливается отмененная процедура; tenderStage - ключ стадии, с которой она продолжается
            // (без него - стадия до отмены).
            if (!В_состоянии(ReductionState.Отменен) || GetReductionActionAboutCancellation() == null)
                return;

            RestoreAfterCancel();
            if (!string.IsNullOrEmpty(tenderStage))
                Stage = (ReductionStage)tenderStage;
            AddReductionRestoredActions(reason, fromOos);
            SendReductionRestoredMessages(reason);
            SaveAndSynchProcedure();
        }

        /// <summary>
        /// Возвращает действия аукциона о его отмене
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ReductionAction GetReductionActionAboutCancellation()
        {
            // The latest one; null when the procedure was never cancelled.
            return SearchByAttributes<ReductionAction>(new System.Collections.Hashtable { { "Reduction", this } })
                .Where(a => a.ActionType == ReductionActionType.Отмена_аукциона.Name || a.ActionType == ReductionActionType.Отменено.Name)
                .OrderBy(a => a.ActionDate).ThenBy(a => a.ObjectID).LastOrDefault();
        }

        /// <summary>
        /// Добавление действий в аукцион по его восстановлению
        /// </summary>
        /// <param name="reason">Обоснование</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddReductionRestoredActions(string reason, bool fromOos)
        {
            AddAction(ReductionActionType.Восстановлено.Name, fromOos ? "По сведениям ООС: " + reason : reason);
        }

        /// <summary>
        /// Отправка сообщений об аукционе
        /// </summary>
        /// <param name="reason">Обоснование</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendReductionRestoredMessages(string reason)
        {
            Известить("Процедура № " + Number + " восстановлена", string.Format("Процедура № {0} «{1}» восстановлена. Обоснование: {2}", Number, Subject, reason));
        }

        /// <summary>
        /// Письмо об этой процедуре всем получателям писем извещения (если они есть).
        /// </summary>
        private void Известить(string theme, string text)
        {
            var receivers = Все_получатели_писем_извещения();
            if (receivers.Count > 0)
                Message.Отправить_письмо(receivers, theme, text, true, reduction: this);
        }

        /// <summary>
        /// Внесены изменения
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Внесены_изменения()
        {
            Внесены_изменения(null);
        }

        /// <summary>
        /// Внесены изменения
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Внесены_изменения(string comment)
        {
            // Участники, подавшие заявки, и заказчики извещаются об изменениях.
            ChangeInfo = comment;
            LastChangeDate = DateTime.Now;
            AddAction(ReductionActionType.Внесены_изменения.Name, comment);
            AddRegistrator(RegistratorEventTypes.i_18001_otpravka_uvedomlenij_o_vnesenii_izmenenij_uchastnikam_razmeshheniya_zakaza__podavshim_zayavku_na_uchastie_v_ea, message: comment);
            Известить("Внесены изменения в процедуру № " + Number, string.Format("В процедуру № {0} «{1}» внесены изменения. {2}", Number, Subject, comment));
            SaveAndSynchProcedure();
        }
        #endregion СОБЫТИЯ

        #region Разблокировка

        /// <summary>
        /// Событие, сообщающее о блокировке закупки
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Аукцион_заблокирован(ComplaintAction action)
        {
            // Что блокируется - торги или заключение контракта, - указано в действии по жалобе.
            IsBlocked = action.RequiredBlockReduction || !action.RequiredBlockContract;
            IsContractBlocked = action.RequiredBlockContract;
            BlockedComplaintAction = action;
            BlockedDate = DateTime.Now;
            BlockedReason = GetComplaintSubject(action.Complaint);
            AddAction("Процедура заблокирована", BlockedReason);
            SaveAndSynchProcedure();
        }

        /// <summary>
        /// Возвращает тему жалобы для записи в историю аукциона в момент блокировки или разблокировки
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetComplaintSubject(Complaint complaint)
        {
            // Null without a complaint.
            if (complaint == null)
                return null;
            return string.IsNullOrEmpty(complaint.ComplainantName)
                ? "Жалоба № " + complaint.Number
                : string.Format("Жалоба № {0} ({1})", complaint.Number, complaint.ComplainantName);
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
            // Заблокированная процедура разблокируется, когда по жалобе, по которой она заблокирована,
            // принято решение, блокировка отменена или жалоба отозвана.
            if (!Вопрос_Наличие_Блокировки())
                return false;

            var complaint = BlockedComplaintAction?.Complaint;
            return complaint == null || ComplaintActions.Cast<ComplaintAction>().Any(a => Same(a.Complaint, complaint)
                && (a.Type == ComplaintActionType.Решение || a.Type == ComplaintActionType.Отмена_блокировки || a.Type == ComplaintActionType.Уведомление_об_отзыве_жалобы));
        }

        /// <summary>
        /// Событие, сообщающее о разблокировке закупки
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Аукцион_разблокирован()
        {
            // Пока разблокировать нельзя, процедура остается заблокированной.
            if (!IsUnblockingAllowed())
                return;

            var unblockingDateTime = DateTime.Now;
            UnblockReduction(unblockingDateTime, IsContractBlocked);
            SendReductionUnblockedNotifications(unblockingDateTime);
        }

        /// <summary>
        /// Разблокировка закупки
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnblockReduction(DateTime unblockingDateTime, bool wasContractBlocked)
        {
            // Срок подписания контракта продлевается на время, пока заключение контракта было заблокировано.
            if (wasContractBlocked && SignContractDeadline != null && BlockedDate != default(DateTime))
                SignContractDeadline += unblockingDateTime - BlockedDate;
            IsBlocked = false;
            IsContractBlocked = false;
            AddAction("Процедура разблокирована", GetComplaintSubject(BlockedComplaintAction?.Complaint), false, unblockingDateTime);
            BlockedComplaintAction = null;
            BlockedReason = null;
            SaveAndSynchProcedure();
        }

        /// <summary>
        /// Уведомление об разблокировке
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendReductionUnblockedNotifications(DateTime unblockingDateTime)
        {
            Известить("Процедура № " + Number + " разблокирована",
                string.Format("Процедура № {0} «{1}» разблокирована {2:dd.MM.yyyy HH:mm}.", Number, Subject, unblockingDateTime));
        }

        /// <summary>
        /// Процедура возвращается в состояние и стадию, в которых была до отмены.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RestoreAfterCancel()
        {
            var cancellation = GetReductionActionAboutCancellation();
            if (cancellation == null)
                return;

            State = cancellation.State;
            Stage = cancellation.Stage;
            Status = cancellation.Status;
            SaveAndSynchProcedure();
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
        /// Атрибуты процедуры, которые действие записывает: идентификатор, стадия, статус и состояние.
        /// </summary>
        public static PathsCollection RequiredAttributesForAddAction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return new PathsCollection { "Reduction.ID", "Reduction.Stage", "Reduction.Status", "Reduction.State" }; }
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
            // Действие участника (ценовое предложение) с временем его последнего предложения и подписью.
            var action = CreateAction(actionType, null, null, true, documentFile);
            action.Participant = LoadObject<Participant>(participant_id);
            action.LastOfferTime = lastOfferTime;
            action.Signature = sign;
            action.Save();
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
            // The next number of the notices' sequence kept by the database.
            GenerateNumber(NextNumberManager.GetNextNumber(NextNumberManager.sNotice));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GenerateNumber(int number)
        {
            // At least four digits, with leading zeros.
            Number = number.ToString("D4");
        }

        #endregion Номер аукциона

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(Reduction target)
        {
            // Копия получает данные процедуры, кроме идентификатора и связи с реальной процедурой, и
            // сохраняется со своими записями заказчиков (без их контрактов). Заявки, действия и протоколы
            // остаются у процедуры.
            base.CopyTo(target, new System.Collections.Hashtable { { "RealReduction", null }, { "TenderStateHistory", null }, { "_totalTradeGuaranteeCalculated", null } });
            target.Save();
            foreach (var record in Заказчики_процедуры())
            {
                var copy = new ReductionCustomer();
                record.CopyTo(copy, new System.Collections.Hashtable { { "Contract", null } });
                copy.Reduction = target;
                copy.Save();
            }
        }

        /// <summary>
        /// Копия процедуры с данным идентификатором как запись истории ее изменений; идентификатор копии
        /// (0, если процедуры нет).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int DublicateReductionHistory(int purchase_src_id)
        {
            var source = LoadObject<Reduction>(purchase_src_id);
            if (source == null)
                return 0;

            var history = new Reduction();
            source.CopyTo(history);
            history.IsChangeHistory = true;
            history.ParentReduction = source;
            history.Save();
            return history.ID;
        }

        /// <summary>
        /// Заказчики аукциона
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ReductionCustomer> Заказчики_для_веба()
        {
            // The records of the procedure's customers, an empty list when there are none.
            return Заказчики_процедуры();
        }

        /// <summary>
        /// Новая (несохраненная) заявка на участие в процедуре; source - откуда она подается.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LotParticipant CreateLotParticipant(string source)
        {
            var lotParticipant = new LotParticipant { Reduction = this, Etp = Etp, Status = LotParticipantStatus.Формируется, StartPrice = Начальная_цена_торгов };
            lotParticipant.SetValue("Source", source);
            return lotParticipant;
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
            // The organizer publishes its protocols with a delay when its setting allows it.
            return Customer != null && Customer.ProtocolDelayedPublicationEnable;
        }

        /// <summary>
        /// Является ли закупка закупкой с необходимостью составления протокола проведения торгов
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsAgreementRequired()
        {
            return IsAgreementRequired(Победитель);
        }

        /// <summary>
        /// Является ли закупка закупкой с необходимостью составления протокола проведения торгов
        /// </summary>
        /// <param name="winner">Победитель в закупке</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsAgreementRequired(LotParticipant winner)
        {
            // Контракт с единственным участником несостоявшихся торгов согласуется с контрольным органом
            // (ст. 71 44-ФЗ), если у процедуры он есть.
            return winner != null && !Вопрос_Аукцион_признан_состоявшимся() && IsAgreementWithSupervisoryAuthorityRequired(Customer);
        }
    }
}
