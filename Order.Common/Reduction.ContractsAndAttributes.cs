using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ORM.Engine;
using Rts.Tender.RestApiService.Models;
using CreateFolderModel = Rts.Tender.RestApiService.Models.CreateFolderModel;

namespace Order.Common {
  #region dbo.Reduction

  /// <summary>
  ///Проведение торгов
  ///</summary>
  //[Serializable] declared in Reduction.cs
  public partial class Reduction : BaseObject {
    /// <summary>
    /// onlyPublishThisOne limits publication to the cancellation passed in; userId identifies who
    /// acted.
    /// </summary>
    public void CreateAndPublishReductionCancelContractsForAllContracts(ReductionCancelContract publishedCancelContract,
      bool onlyPublishThisOne, int userId) {
      if (onlyPublishThisOne)
        return;

      // The participant's other contracts of the procedure without a refusal get one like the published one.
      foreach (var contract in SearchByAttributes<Contract>(new System.Collections.Hashtable { { "Reduction", this }, { "LotParticipant", publishedCancelContract.LotParticipant } })) {
        if (contract == publishedCancelContract.Contract || contract.ReductionCancelContracts.Exists())
          continue;

        var cancelContract = new ReductionCancelContract {
          Reduction = this, Contract = contract, Customer = contract.Customer, LotParticipant = publishedCancelContract.LotParticipant,
          RefusalCause = publishedCancelContract.RefusalCause, RejectReason = publishedCancelContract.RejectReason,
          ProtocolDate = publishedCancelContract.ProtocolDate, ProtocolPlace = publishedCancelContract.ProtocolPlace,
          Requisites = publishedCancelContract.Requisites, RefusalFactFoundation = publishedCancelContract.RefusalFactFoundation,
          CustomerRejectionReason = publishedCancelContract.CustomerRejectionReason, Commission = publishedCancelContract.Commission,
          DeviationFactFoundation = publishedCancelContract.DeviationFactFoundation, ProtocolFile = publishedCancelContract.ProtocolFile,
          Signature = publishedCancelContract.Signature
        };
        cancelContract.Save();
        cancelContract.Publish(true, userId);
      }
    }

    /// <summary>
    /// A new request of the participant for clarification of the results, tied to its application
    /// and to the current revision, and registered.
    /// </summary>
    public RequestForClarificationDoc Создать_Запрос_на_разъяснение_результатов_аукциона(Participant participant) {
      var request = new RequestForClarificationDoc {
        Reduction = this, ReductionChangeNumber = ChangeNumber, Participant = participant, CreateDate = DateTime.Now, IsNew = true,
        LotParticipant = LotParticipants.FirstOrDefault(lp => !lp.IsCancel && lp.Participant == participant), State = CommonState.New
      };
      request.Save();
      AddRegistrator(RegistratorEventTypes.i_24001_registraciya_zaprosa_o_razyasnenii_rezultatov_otkrytogo_aukciona_vklyuchaya_rezultaty_obrabotki_zaprosa_);
      return request;
    }

    /// <summary>
    /// Overload without a list of requested attributes; the overload below lets the caller name the
    /// attributes to load.
    /// </summary>
    public LotParticipant GetLotParticipant(int participantId) {
      return GetLotParticipant(participantId, null);
    }

    /// <summary>
    ///Получить участника по идентификатору
    ///</summary>
    ///<param name="participantId">Идентификатор участника лота</param>
    ///<param name="returnAttributes">Запрашиваемые атрибуты</param>
    ///<returns>Участник лота</returns>
    public LotParticipant GetLotParticipant(int participantId, PathsCollection returnAttributes) {
      return LotParticipants.FirstOrDefault(lp => lp.ID == participantId);
    }

    /// <summary>
    /// When every contract of the procedure is concluded or failed, the procedure is completed: with
    /// contracts concluded if any was, without them otherwise.
    /// </summary>
    public void ContractConcludedOrRejected() {
      var contracts = Contracts();
      Func<Contract, bool> concluded = c => c.ContractState != null && c.ContractState.ID == ContractState.ConcludedId;
      Func<Contract, bool> failed = c => c.ContractState != null && (ContractState.FailureStates.Contains(c.ContractState) ||
        ContractState.ParticipantCancelStates.Contains(c.ContractState) || c.ContractState.ID == ContractState.AnnulledId);
      if (contracts.Count == 0 || !contracts.All(c => concluded(c) || failed(c)))
        return;

      State = contracts.Any(concluded) ? ReductionState.Контракты_заключены : ReductionState.Завершена_без_заключения_контрактов;
      SaveAndSynchProcedure();
    }

    /// <summary>The procedure's contracts.</summary>
    private List<Contract> Contracts() {
      return SearchByAttributes<Contract>(new Hashtable { { "Reduction", this } }).ToList();
    }

    private void CopyCommissionFromFirstProtocolToSecond(ReductionProtocol newSecondProtocol) {
      // The commission of the latest first protocol, deciding the same way, considers the second parts.
      var firstProtocol = Протоколы(ProtocolType.Протокол_рассмотрения_заявок).LastOrDefault();
      if (firstProtocol == null || firstProtocol.Commission == null)
        return;
      newSecondProtocol.Commission = firstProtocol.Commission;
      newSecondProtocol.ComissionName = firstProtocol.ComissionName;
      newSecondProtocol.CommissionResolutionType = firstProtocol.CommissionResolutionType;
      newSecondProtocol.Синхронизировать_комиссию();
    }

    /// <summary>
    /// An expression-bodied property, so it is computed on every read and never stored; read it
    /// again after the winner changes.
    /// </summary>
    public bool WinnerBestOfferIsNull => WinnerBestOffer == null;

    public bool WinnerParticipantIsNull => WinnerParticipant == null;

    public bool ProductionCountriesRequired => false;

    /// <summary>
    /// The commission of the delegation by which the procedure's customer (on whose behalf it is held)
    /// entrusted the consideration of applications; null without one.
    /// </summary>
    public Commission DelegatedCommission => SearchByAttributes<CustomerConsiderationDelegation>(new Hashtable { { "Customer", ForCustomer ?? Customer } })
      .Select(d => d.Commission).FirstOrDefault(c => c != null);

    ///<summary>
    /// Пересчитать по таймзоне заказчика
    /// иногда время приходит без даты, тогда мы сохраняем дату уже как таймзона заказчика, соотвественно помечаем, что она нормальная
    ///</summary>
    public DateTime CustomerTimeDateUtc(DateTime utcDateTime) {
      // A time that is not UTC is taken as the customer's own already.
      if (utcDateTime.Kind != DateTimeKind.Utc)
        return utcDateTime;
      return DateTime.SpecifyKind(utcDateTime + MoscowUtcOffset + GetCustomerTimeZoneShiftForDate(utcDateTime), DateTimeKind.Unspecified);
    }

    /// <summary>
    /// Static, so the shift for a zone is the same for every procedure; anything specific to a
    /// customer goes through the instance methods below.
    /// </summary>
    private static TimeSpan GetTimeShiftForZone(TimeZone zone) {
      // The zone's hours from Moscow; Russia keeps the winter (standard) time all year.
      return zone == null ? TimeSpan.Zero : TimeSpan.FromHours(zone.WinterHourDiv);
    }

    /// <summary>
    /// Takes a date rather than returning one fixed value because the customer's shift can differ
    /// from one date to another.
    /// </summary>
    public TimeSpan GetCustomerTimeZoneShiftForDate(DateTime date) {
      return GetTimeShiftForZone(Customer?.GetTimeZoneForDate(date) ?? Customer?.TimeZone);
    }

    ///<summary>
    /// Получить разницу в таймзоне в завимости от дня торгов (смещение по времени из положения о торгах)
    ///</summary>
    private TimeSpan GetReductionCustomerTimeZoneShiftForDate(DateTime date) {
      // The zone of the procedure's first customer (the one the regulations name), else the organizer's.
      var customer = Заказчики_процедуры().Select(rc => rc.Customer).FirstOrDefault(c => c != null);
      return customer == null ? GetCustomerTimeZoneShiftForDate(date) : GetTimeShiftForZone(customer.GetTimeZoneForDate(date) ?? customer.TimeZone);
    }

    ///<summary>
    /// Получить разницу в таймзоне в завимости от дня торгов (смещение по времени из торгов)
    ///</summary>
    public TimeSpan GetCustomerTimeZoneShiftForTradeBeginDate(DateTime date) {
      // The organizer may set the trade begin time in the zone of the procedure's customer.
      return Customer != null && Customer.SetTradeBeginTimeInReductionCustomerTimeZone
        ? GetReductionCustomerTimeZoneShiftForDate(date)
        : GetCustomerTimeZoneShiftForDate(date);
    }
    /// <summary>
    /// Has no date argument, unlike the methods above. Use one of the date-based methods when the
    /// value must match a particular day of the procedure.
    /// </summary>
    public TimeSpan CustomerTimeZoneShift => GetCustomerTimeZoneShiftForDate(DateTime.Now);

    /// <summary>
    /// The executor, comment and signature are passed in together, so a deletion always carries who
    /// did it and the signed reason.
    /// </summary>
    public void DeleteContracts(int executorId, string executorType, string comment, byte[] sign) {
      foreach (var contract in Contracts()) {
        var reductionCustomer = Заказчики_процедуры().FirstOrDefault(rc => rc.Contract == contract);
        if (reductionCustomer != null)
          Задать_контракт_заказчика(reductionCustomer.Customer, null);
        contract.Delete();
      }
      AddAction("Удаление контрактов", executorId, executorType, comment, sign);
    }

    /// <summary>
    /// contractStateFilter picks which delayed contracts go out. enableRegistratorHistory controls
    /// whether the registrator history is written.
    /// </summary>
    public void SendDelayedPublicationContracts(bool enableRegistratorHistory, ContractState contractStateFilter) {
      // A delayed contract goes out as concluded; the procedure is then completed if none is left.
      foreach (var contract in Contracts().Where(c => contractStateFilter != null && c.ContractState != null && c.ContractState.ID == contractStateFilter.ID))
        contract.Контракт_заключен(enableRegistratorHistory);
      ContractConcludedOrRejected();
    }

    /// <summary>
    /// Static and given only the contract, so the deadline cannot depend on the state of any
    /// Reduction instance. Callers can use it without loading the procedure.
    /// </summary>
    public static DateTime GetParticipantContractActionDeadline(Contract contract) {
      // The deadline set on the contract; else five days from the customer's sending of the draft
      // (ч. 3 ст. 70 44-ФЗ); default(DateTime) before it is sent.
      if (contract.ParticipantContractActionDeadline != default(DateTime))
        return contract.ParticipantContractActionDeadline;
      return contract.ContractSendByCustomer?.AddDays(5) ?? default(DateTime);
    }

    /// <summary>
    ///Первый протокол был опубликован в один день со вторым
    ///</summary>
    /// <returns>если торги вообще не были опубликованы, то уже можно судить</returns>
    public bool WasFirstProtocolPublishedTheSameDay() {
      // Both must be published; without the second protocol the answer is already no.
      var first = Протоколы(ProtocolType.Протокол_рассмотрения_заявок).Select(p => p.PublicationDate).FirstOrDefault(d => d != null);
      var second = Протоколы(ProtocolType.Протокол_подведения_итогов).Select(p => p.PublicationDate).FirstOrDefault(d => d != null);
      return first != null && second != null && first.Value.Date == second.Value.Date;
    }

    /// <summary>
    /// Kept so existing callers still compile; the attribute only warns. New code should call
    /// HasContracts instead.
    /// </summary>
    [Obsolete("Устарел. Использовать HasContracts")]
    public bool HasContractsInServer() {
      return HasContracts();
    }

    public bool HasContracts() {
      return Contracts().Count > 0;
    }

    /// <summary>The customer for whom the procedure is held: the one on whose behalf, else the organizer.</summary>
    public Customer ReductionInitiator => ForCustomer ?? Customer;

    public bool HasAnyPriceOffers() {
      return HasAnyPriceOffersExcept(null);
    }

    /// <summary>
    /// Same check as HasAnyPriceOffers, except that offers from the given lot participant are
    /// ignored.
    /// </summary>
    public bool HasAnyPriceOffersExcept(LotParticipant lotPart) {
      return LotParticipants.Any(lp => !lp.IsCancel && lp.LastOfferDate != null && lp != lotPart);
    }

    /// <summary>The revision of the latest first protocol (0 when there is none).</summary>
    public int GetVersionModificationFirstProtocol() {
      return Протоколы(ProtocolType.Протокол_рассмотрения_заявок).Select(p => p.RevisionNumber).DefaultIfEmpty().Last();
    }

    public int GetVersionModificationSecondProtocol() {
      return Протоколы(ProtocolType.Протокол_подведения_итогов).Select(p => p.RevisionNumber).DefaultIfEmpty().Last();
    }

    /// <summary>
    /// Static, so the same attribute set serves every procedure and is not tied to one instance.
    /// </summary>
    public static PathsCollection AllBaseAttributes => default(PathsCollection);


    ///<summary>
    ///Идентификатор
    ///</summary>
    public int ID { get; set; }

    ///<summary>
    ///Источники
    ///</summary>
    public int Sources { get; set; }

    ///<summary>
    ///Порядковый номер для экспорта
    ///</summary>
    public int ExportIndexNum { get; set; }

    ///<summary>
    ///Заказчик
    ///</summary>
    public Customer CustomerManager { get; set; }

    ///<summary>
    ///Состояние заказчика
    ///</summary>
    public CommonState CustomerManagerStatus { get; set; }

    ///<summary>
    ///От имени заказчика
    ///</summary>
    public Customer ForCustomer { get; set; }

    ///<summary>
    ///Подразделение заказчика
    ///</summary>
    public int CustomerFlags { get; set; }

    ///<summary>
    ///Количество участников, которое определяется заказчиком изначально
    ///</summary>
    public int FirstProtocolParticipantCount { get; set; }

    ///<summary>
    ///Количество участников, полученных в результате ввода предложений (который заказчик устанавливает в рамках допустимого согласно положения или своих правил по завершению 1 этапа)
    ///</summary>
    public int AuctionParticipantCount { get; set; }

    ///<summary>
    ///Статус процедуры
    ///</summary>
    public ReductionStatus Status { get; set; }

    ///<summary>
    ///ОКДП
    ///</summary>
    public OKDP OKDP { get; set; }

    ///<summary>
    ///Стадия торгов
    ///</summary>
    public ReductionStage Stage { get; set; }

    ///<summary>
    ///Номер
    ///</summary>
    public string Number { get; set; }

    ///<summary>
    ///UUID
    ///</summary>
    public string Guid { get; set; }

    ///<summary>
    ///Тестовая закупка
    ///</summary>
    public bool IsDemo { get; set; }

    ///<summary>
    ///Содержит разъяснения
    ///</summary>
    public bool IsContainsExplanations { get; set; }

    ///<summary>
    ///Заблокирована
    ///</summary>
    public bool IsBlocked { get; set; }

    ///<summary>
    ///Контрактация заблокирована
    ///</summary>
    public bool IsContractBlocked { get; set; }

    /// <summary>
    ///Причина блокировки
    ///</summary>
    public string BlockedReason { get; set; }

    /// <summary>
    ///Дата блокировки
    ///</summary>
    public DateTime BlockedDate { get; set; }

    /// <summary>
    ///Кто заблокировал
    ///</summary>
    public ComplaintAction BlockedComplaintAction { get; set; }

    ///<summary>
    ///Дата, на которую выполнялась последняя выгрузка (при каждой следующей будем выгружать с LastExportDate до DateTime.Now).
    ///</summary>
    public DateTime LastExportDate { get; set; }

    ///<summary>
    ///Дата, на которую выполнялась последняя выгрузка фин. документов (  контракты, факт поставки, акты обследования и тд) в РФ (при каждой следующей будем выгружать с LastExportDateRF до DateTime.Now)
    ///</summary>
    public DateTime LastExportDateRF { get; set; }

    ///<summary>
    ///Изменяются Процедуры
    ///</summary>
    public int ChangePrevReduction { get; set; }

    ///<summary>
    ///Информация об изменениях
    ///</summary>
    public string ChangeInfo { get; set; }

    ///<summary>
    ///Номер изменения
    ///</summary>
    public int ChangeNumber { get; set; }

    ///<summary>
    ///История изменений
    ///</summary>
    public bool IsChangeHistory { get; set; }

    ///<summary>
    ///Родительская Процедура
    ///</summary>
    public Reduction ParentReduction { get; set; }

    /// <summary>
    /// Created once per instance by the initializer and never replaced, so callers can keep a
    /// reference to it. Each change record links back to its procedure through the
    /// "ParentReduction" property named here, so renaming that property on ReductionChange breaks
    /// the link.
    /// </summary>
    public ChildList ReductionChanges { get; } =
      new ChildList(typeof(ReductionChange), "ParentReduction", null);

    ///<summary>
    ///Тема закупки
    ///</summary>
    public string Subject { get; set; }

    ///<summary>
    ///Ссылка на ЭТП
    ///</summary>
    public string Link { get; set; }

    ///<summary>
    ///Для субъектов малого предпринимательства
    ///</summary>
    public bool ForSmallBusiness { get; set; }

    ///<summary>
    ///Для государственных нужд
    ///</summary>
    public bool ForCountryNeeds { get; set; }

    ///<summary>
    ///Для лиц с ограниченными возможностями
    ///</summary>
    public bool ForInvalids { get; set; }

    ///<summary>
    ///Дата создания
    ///</summary>
    public DateTime CreateDate { get; set; }

    ///<summary>
    ///Дата публикации
    ///</summary>
    public DateTime PublicationDate { get; set; }

    ///<summary>
    ///Место заказчика
    ///</summary>
    public string CustomerPlace { get; set; }

    ///<summary>
    ///Почтовый адрес заказчика
    ///</summary>
    public string CustomerPostAddress { get; set; }

    ///<summary>
    ///Email заказчика
    ///</summary>
    public string CustomerEMail { get; set; }

    ///<summary>
    ///Контактный телефон заказчика
    ///</summary>
    public string CustomerContactPhone { get; set; }

    ///<summary>
    ///Контактное лицо заказчика
    ///</summary>
    public string CustomerContactPerson { get; set; }

    ///<summary>
    ///Количество участвующих в закупке организаций (с учетом преференций)
    ///</summary>
    public int ParticipantsCount => Получить_число_поданных_заявок;

    ///<summary>
    ///Торги на понижение
    ///</summary>
    public bool DownturnTrading { get; set; }

    ///<summary>
    ///Причина отклонения
    ///</summary>
    public string RejectReason { get; set; }

    ///<summary>
    ///Дата изменения
    ///</summary>
    public DateTime LastChangeDate { get; set; }

    ///<summary>
    ///Групповая закупка
    ///</summary>
    public bool IsGroupReduction { get; set; }

    /// <summary>
    /// A single lot reference, held apart from the LotParticipants list below.
    /// </summary>
    public ReductionLot ReductionLot { get; set; }

    ///<summary>
    ///Преференции
    ///</summary>
    public ChildList ReductionPreferences { get; } =
      new ChildList(typeof(ReductionPreference), "ParentReduction", null);

    ///<summary>
    ///Участники закупки
    ///</summary>
    public ChildList ReductionCustomers { get; } =
      new ChildList(typeof(ReductionCustomer), "ParentReduction", null);

    ///<summary>
    ///Приобретаемые товары
    ///</summary>
    public ChildList ReductionGoods { get; } =
      new ChildList(typeof(ReductionGoodsList), "ParentReduction", null);

    ///<summary>
    ///Требуются первые части заявок
    ///</summary>
    public bool FirtsFilesRequired { get; set; }

    ///<summary>
    ///Требуются заявки на участие в закупке
    ///</summary>
    public bool Second_p1_ch1FilesRequired { get; set; }

    ///<summary>
    ///Требуются дополнительные документы к заявке на участие в закупке
    ///</summary>
    public bool Second_p1_ch2FilesRequired { get; set; }

    ///<summary>
    ///Требуется КС 2,3
    ///</summary>
    public bool CapitalConstructionRequired { get; set; }

    ///<summary>
    ///Первые части заявок
    ///</summary>
    public ChildList FirtsFiles => GetChildList<ReductionFile>("ReductionFirstFile.FirtsFiles");

    ///<summary>
    ///Заявки на участие в закупке
    ///</summary>
    public ChildList Second_p1_ch1Files => GetChildList<ReductionFile>("ReductionFileSecond_p1_ch1.Second_p1_ch1Files");

    ///<summary>
    ///Дополнительные документы к заявкам
    ///</summary>
    public ChildList Second_p1_ch2Files => GetChildList<ReductionFile>("ReductionFileSecond_p1_ch2.Second_p1_ch2Files");

    ///<summary>
    ///Документы КС2,3
    ///</summary>
    public ChildList CapitalConstructionFiles => GetChildList<ReductionFile>("CapitalConstruction.CapitalConstructionFiles");

    public ChildList AuctionFiles => GetChildList<ReductionFile>("ReductionFileAuction.AuctionFiles");

    public ChildList OtherFiles => GetChildList<ReductionFile>("ReductionFileOther.OtherFiles");

    ///<summary>
    ///Отмена Предметов Советов Директоров
    ///</summary>
    public ChildList CancelFiles => GetChildList<ReductionFile>("Cancel.CancelFiles");

    public ChildList HistoryFiles => GetChildList<ReductionFile>("History.HistoryFiles");

    ///<summary>
    ///Апрошенные части
    ///</summary>
    public ChildList SpareParts => GetChildList("SpareParts");

    ///<summary>
    ///История действий
    ///</summary>
    public ChildList PerformedActions => GetChildList("PerformedActions");

    ///<summary>
    ///Подпись
    ///</summary>
    public byte[] Signature { get; set; }

    ///<summary>
    ///Требуется исключить из расчетов
    ///</summary>
    public bool IsDisable { get; set; }

    ///<summary>
    ///Участники лотов
    ///</summary>
    public System.Collections.Generic.IEnumerable<LotParticipant> LotParticipants => SearchByAttributes<LotParticipant>(new Hashtable { { "Reduction", this } });

    ///<summary>
    ///Полученный протокол первой закупки
    ///</summary>
    public ReductionProtocol ProtocolFirstValuation { get; set; }

    ///<summary>
    ///Полученный протокол второй закупки
    ///</summary>
    public ReductionProtocol ProtocolSecondValuation { get; set; }

    ///<summary>
    ///Печатная форма
    ///</summary>
    public DocumentFile PrintForm { get; set; }

    ///<summary>
    ///Протокол рассмотрения заявок
    ///</summary>
    public DocumentFile ProtocolQuery { get; set; }

    ///<summary>
    ///Протокол торгов
    ///</summary>
    public DocumentFile ProtocolTrade { get; set; }
  }
  #endregion
}
