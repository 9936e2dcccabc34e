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
                protocolFile = new ReductionFile { Name = "Протокол отмены", Content = protocol, UploadDate = DateTime.Now };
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
            // C# requires the out parameter to be assigned on every path. Null here means no
            // export notification object was produced, so callers must check it before use.
            exportNotificationObject = null;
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
