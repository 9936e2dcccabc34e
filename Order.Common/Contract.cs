using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using static Order.Common.CalendarEvent;
using Order.Common.Commands;
using Order.Common.Commands.CustomParameterCommands;
using Order.Common.MessageObject.Factories;
using Order.Common.RequestObject.Factories;
using ORM.Engine;
using Telsavel;
using DocFlow = Order.Common.Commands.DocumentFlowCommands;
using OrderUsers = Order.Common.Commands.UserCommands;

namespace Order.Common;

[Serializable]
public partial class Contract : BaseObject {
    public int ID { get; set; }

    public string Guid { get; set; }

    /// <summary>
    /// Код сокращения.
    /// </summary>
    public Reduction Reduction { get; set; }

    public ReductionCustomer ReductionCustomer { get; set; }

    public string Subject { get; set; }

    /// <summary>
    /// Статус контракта.
    /// </summary>
    public ContractState ContractState { get; set; }

    /// <summary>
    /// Проект контракта.
    /// </summary>
    public DocumentFile ContractDocument { get; set; }

    /// <summary>
    /// Цена контракта.
    /// </summary>
    public decimal ContractPrice { get; set; }

    /// <summary>
    /// Реестровый номер.
    /// </summary>
    public string ContractNumber { get; set; }

    public DateTime ContractCreateDate { get; set; }

    public DateTime? ContractSendByCustomer { get; set; }

    /// <summary>
    /// Подпись участника контракта.
    /// </summary>
    public DateTime ContractSignByParticipant { get; set; }

    /// <summary>
    /// Подпись заказчика.
    /// </summary>
    public DateTime ContractSignByCustomer { get; set; }

    /// <summary>
    /// Отказ заказчика.
    /// </summary>
    public DateTime ContractCancelByCustomer { get; set; }

    /// <summary>
    /// Причина отклонения проекта контракта.
    /// </summary>
    public string RejectReason { get; set; }

    /// <summary>
    /// Заказчик, указанный в контракте.
    /// </summary>
    public Customer Customer { get; set; } 

    /// <summary>
    /// Участник, указанный в контракте.
    /// </summary>
    public Participant Participant { get; set; } 

    /// <summary>
    /// Участник закупки для которого создаётся контракт.
    /// </summary>
    public LotParticipant LotParticipant { get; set; } 

    /// <summary>
    /// Признак того, что указанный в контракте участник закупки (поставщик) не является государственным или муниципальным учреждением (Организацией)
    /// </summary>
    public bool ParticipantIsNotBudgetaryOrg { get; set; }
    
    public ChildList Logs { get; } 

    public ChildList ContractProjectFiles { get; } 

    public ChildList OtherFiles { get; } 

    public ChildList CancelFiles { get; } 

    public ChildList ContractMaintenanceFiles { get; } 

    public ChildList PriceSubstantiationFiles { get; } 

    public ChildList HiddenFiles { get; } 

    public byte[] Signature { get; set; }

    public ChildList Notifications { get; } 

    /// <summary>
    /// Коллекция отказов от сокращения.
    /// </summary>
    public ChildList ReductionCancelContracts { get; } 

    /// <summary>
    /// Коллекция отказов от заключения направленных участником в адрес заказчика
    /// </summary>
    public ChildList ReductionParticipantCancelContracts { get; } 

    /// <summary>
    /// Время, до которого контракт должны быять обработан участником
    /// </summary>
    public DateTime ParticipantContractActionDeadline { get; set; }

    public bool FundsNotBlockedEnableContract { get; set; }

    /// <summary>
    /// Цена контракта пересчитана
    /// </summary>
    public bool? ContractPriceRecomputed     { get; set; }

    public DateTime? ContractSignByCustomerManager      { get; set; }

    public bool RequiredAgreement      { get; set; }

    public DateTime? ContractDateAgreements        { get; set; }

    public bool IsPublicOrMunicipalInstitution        { get; set; }

    public bool IsIntroducedMoneyAccount        { get; set; }

    /// <summary>
    /// Запрещается отклонение контракта после утверждения начальной цены контракта.
    /// </summary>
    public bool? AllowCustomerManagerToRejectContract      { get; set; }

    public ChildList RequestForContractTerminations { get; }

    /// <summary>
    /// Признак подписания контракта больше чем двумя сторонами (для во всех тех случаях, когда заказчик разбит на подразделения)
    /// </summary>
    public bool IsTriPersonSigning { get; set; }

    /// <summary>
    /// Признак того, что контракт нужно подписывать тремя лицами
    /// </summary>
    public bool IsThreePartySigningRequired { get; set; }

    /// <summary>
    /// Коллекция заказчиков контракта, с которыми участник является плательщиком
    /// </summary>
    public ChildList ContractPayerCustomers { get; } 
        
    public bool IsAgreedWithSupervisoryAuthority { get; set; }

    public DateTime? AgreementWithSupervisoryAuthorityDate { get; set; }

    public bool IsAgreed { get; set; }

    public bool? HasAntidumping { get; set; }

    public IncreaseContractPriceReason IncreaseContractPriceReason { get; set; }

    /// <summary>
    /// Признак наличия обеспечения контракта банковской гарантией какого-либо банка
    /// </summary>
    public bool IsBankGuaranteeProvided { get; set; }

    /// <summary>
    /// Признак того что заказчик является организацией (является бюджетным или автономным учреждением)
    /// </summary>
    public bool IsBudgetOrAutonomousInstitution { get; set; }

    public ChildList Actions { get; } 

    public static PathsCollection AllAttributes {
        get {
            PathsCollection attrs = typeof( Contract ).GetAllAttributes();
            attrs.Add( Constants.ExpireInfo.AllAttributes );
            return attrs;
        }
    }
    
    public static readonly DateTime IsBudgetOrAutonomousInstitutionFlagActiveBeforeDateTime;

    public static readonly decimal AntidempingPercent;
    static Contract() {
        AntidempingPercent = 0.75m;
        IsBudgetOrAutonomousInstitutionFlagActiveBeforeDateTime = new DateTime(2016, 1, 1);
    }

    public static PathsCollection AllBaseAttributes => typeof( Contract ).GetAllAttributes();

    protected override void BeforeSave() {
        if ( !ContractState.IsLoaded ) {
            ContractState.EnsureIsLoaded();
        }
    }

    /// <summary>
    /// Добавляет в контракт новое уведомление
    /// </summary>
    public void AddNotification( Message message ) {
        Notification notification = Notifications.Add<Notification>();
        notification.Message      = message;
    }

    /// <summary>
    /// Добавляет в контракт новое уведомление
    /// </summary>
    public NotificationObject AddNotification( int notificationType ) {                
        DateTime              curDateTime = SessionContext.GetTimestamp();
        Notification          notification = Notifications.Add<Notification>();

        notification.Message = MessageObject.Common.Contract.Factories.MessageFactory.Create(this, notificationType, this.Participant, this.Customer, curDateTime);            
        NotificationObject    notificationObject = new NotificationObject();
        notificationObject.InitializeBy(notification);

        return notificationObject;
    }

    /// <summary>
    /// Adds notification
    /// </summary>
    /// <param name="type">Notification type</param>
    /// <param name="versionModification">Contract modification version</param>
    /// <param name="startDate">Send start date</param>
    public NotificationObject AddNotification(int type, DateTime startDate, int? versionModification = null) {
        Notification notification = Notifications.Add<Notification>();

        notification.Message = MessageObject.Common.Contract.Factories.MessageFactory.Create(this, 
                                                                                             type, 
                                                                                             this.Participant, 
                                                                                             this.Customer, 
                                                                                             startDate, 
                                                                                             versionModification);
            
        return new NotificationObject(notification);
    }

    /// <summary>
    /// Добавляет в контракт новое уведомление на основании регистратора
    /// </summary>            
    public void AddNotification( RegistratorHistory reg_history ) {
        if( reg_history.RegistratorIdColumn == Constants.ContractAgreementRequestAction.TableID )
        {
            var request = ContractAgreementRequestAction.New( reg_history.RegistratorIdColumn ); 
        
            Notification notification = Notifications.Add<Notification>();
            notification.Message = Order.Common.MessageObject.Common.Contract.Factories.MessageFactory.Create( this, 
                                                                                                               Order.Common.MessageObject.Common.Contract.Factories.MessageFactory.Contract_ContractAgreementRequestCreated, 
                                                                                                               this.Participant, 
                                                                                                               this.Customer, 
                                                                                                               request.DatePublish.Value );
        }
    }

    /// <summary>
    /// Инициализирует объект полета по состоянию контракта для создания документа.
    /// </summary>
    public void Формирование_документа() {
        this.ContractState = ContractState.Формирование_документа;

        this.Save();
    }

    /// <summary>
    /// Расчет крайнего срока заказчика.
    /// </summary>
    /// <param name="start"> Начало отчета. </param>
    public DateTime GetCustomerDeadline(DateTime start) {
        ValueRange        deadline;

        // Outside the conclusion state the deadline is the calculation start with nothing added.
        if (!this.ContractState.EnsureIsLoaded().IsConclusion) {
            deadline = CalculationOfDeadlines.CalculateFrom(start).Build();
        }
        else if (this.CheckConditionsOfRequestForContractTermination()) {
            deadline = CalculationOfDeadlines.CalculateFrom(start)
                                             .AddHours(4)
                                             .Build();
        }
        else {
            deadline = CalculationOfDeadlines.CalculateFrom(start)
                                             .AddWorkDays(1)
                                             .Build();
        }

        return deadline.GetEnd();
    }

    /// <summary>
    /// Подписан участником.
    /// </summary>
    /// <param name="actionSignature"> Подпись. </param>
    /// <returns>
    /// Действие контракта <see cref="ContractAction"/>.
    /// </returns>
    public ContractAction Подписан_участником(byte[] actionSignature = null) {
        // Reload runs before the state assignment, so the saved state is the signed one.
        this.Reload();

        this.ContractState = ContractState.Fetcher
                                          .ByConstIdArch(ContractState.SignedByParticipantId)
                                          .FetchOne();

        var typeSigned = ContractActionType.Fetcher
                                            .ByConstIdArch(ContractActionType.ContractSignedParticipantId)
                                            .FetchOne();

        var Action = ContractAction.New();
        // Reuses the id of the contract's highest-id action, so the signing updates that existing
        // action rather than adding one; FetchOne().Id assumes at least one action exists.
        Action.Id = this.Actions.Fetcher
                                .Select(ContractAction.GetOwnerPath(), this.ID)
                                .Where(ContractAction.TableID, PathExpression.NotEq(0))
                                .OrderByDesc(ContractAction.GetId())
                                .FetchOne().Id;
        // Load runs after Id is set so the existing action's fields are read before its type and
        // signature are overwritten.
        Action.Load();
        Action.ContractActionType = typeSigned;

        // A null signature keeps the signature already stored on the reused action.
        if(actionSignature != null) {
            Action.Signature = actionSignature;
        }

        this.InitiateForSigning(Action);

        this.Save(true);

        return Action;
    }

    /// <summary>
    /// Подписан заказчиком.
    /// </summary>
    public void Подписан_заказчиком(bool enableRegistratorHistory) {
        this.ContractState = ContractState.Fetcher
                                          .ByConstIdArch(ContractState.ConclusionId)
                                          .FetchOne();

        this.Save(enableRegistratorHistory);
    }

    /// <summary>
    /// Переводит Контракт в состояние "Заключен".
    /// </summary>
    public void Контракт_заключен(bool enableRegistratorHistory) {
        this.ContractState = ContractState.Fetcher
                                          .ByConstIdArch(ContractState.ConcludedId)
                                          .FetchOne();

        this.Save(enableRegistratorHistory);
    }

    /// <summary>
    /// Отменить отказ от заключения.
    /// </summary>
    /// <param name="comment"> The comment. </param>
    public void Отменить_отказ_от_заключения(string comment) {
        var reduction = this.Reduction
            .Fetcher
            .Add(Path.Create("ORType2ID"))
            .FetchOne();

        var reductionCancelContract = reduction.GetContractsFilter()
            .ByIdArch(this.ID)
            .Fetch()
            .Value<ReductionCancelContract>("ReductionCancelContract")
            .SingleItemOrDefault(o => o.Contract.ID == this.ID);

        #region КОСТЫЛЬ для орокласа!
        // Fallback when the reduction's filter yields no matching cancellation: the participant's
        // own cancellation, found by ParticipantCancelId equal to this contract's ID, is deleted
        // instead.
        if (reductionCancelContract == null)
        {
            reductionCancelContract = ReductionParticipantCancelContract.Fetcher
                .With(p => p.ParticipantCancelId, this.ID)
                .FetchOne();
        }
        #endregion

        // Nothing is deleted when neither lookup finds a cancellation; the comment argument is not
        // used.
        if ( reductionCancelContract != null ) {
            reductionCancelContract.Delete(); 
        }

        // With its one refusal cancelled the contract is back in the state it had before the refusal.
        var stateBeforeRefusal = reductionCancelContract is ReductionCancelContract refusal ? refusal.ContractStateBeforeRefusal : null;
        if ( stateBeforeRefusal != null && this.GetReductionCancelContract(false) == null ) {
            this.ContractState = stateBeforeRefusal;
            this.Save();
        }
    }

    public ContractAction GetLastContractAction(params string[] actionTypes) {
        // The newest by create time of the actions of any of the types.
        return Actions.QueryFacade.Where( new Path( typeof( ContractAction ), "ContractActionType.Name" ), PathExpression.In( null, actionTypes ) )
                          .OrderByDesc( ContractAction.GetCreateTime() )
                          .FetchOne<ContractAction>();
    }

    /// <summary>
    /// ОтклоненУчастником.
    /// </summary>
    /// <param name="rejectReason"> The reject reason. </param>
    /// <param name="actionSignature"> Подпись. </param>
    /// <returns>
    /// Действие контракта <see cref="ContractAction"/>.
    /// </returns>
    public ContractAction Отклонен_участником(string rejectReason, byte[] actionSignature = null) {
        this.ContractState           = ContractState.Fetcher
                                                    .ByConstIdArch(ContractState.RejectedByParticipantId)
                                                    .FetchOne();
        // The reject reason is stored with the state change and persisted by the Save below.
        this.RejectReason            = rejectReason;

        var typeRejected = ContractActionType.Fetcher.ByConstIdArch(ContractActionType.ContractRejectedParticipantId).FetchOne();
        
        var Action = ContractAction.New();
        // Same reuse of the highest-id action as in the participant signing path; FetchOne().Id
        // requires an existing action.
        Action.Id = this.Actions
                        .Fetcher
                        .Select( ContractAction.GetOwnerPath(), this.ID)
                        .Where( ContractAction.TableID , PathExpression.NotEq( 0 ) )
                        .OrderByDesc( ContractAction.GetId() )
                        .FetchOne().Id;
        Action.Load();
        Action.ContractActionType    = typeRejected;
        if(actionSignature != null) {
            Action.Signature = actionSignature;
        }
        this.InitiateForSigning(Action);

        this.Save(true);

        return Action;
    }

    /// <summary>
    /// Участник уклонился от подписания.
    /// </summary>
    public void Участник_уклонился_от_подписания() {
        this.ContractState = ContractState.Fetcher
                                          .ByConstIdArch(ContractState.EvadedParticipantId)
                                          .FetchOne();
            
        var typeExpired = ContractActionType.Fetcher.ByConstIdArch(ContractActionType.ContractExpiredParticipantId).FetchOne();
        var currentTimestamp = SessionContext.GetTimestamp();
        
        var action = ContractAction.New();
        action.ContractActionType = typeExpired;
        action.DateTime = currentTimestamp;
        this.InitiateForSigning(action);

        // The evasion action is signed if it has a certificate and always saved directly.
        this.SignAndSaveAction(action, true);

        this.Save(true);
    }

    /// <summary>
    /// The sign.
    /// </summary>
    public void Sign() {
        var curState = Order.Common.ContractState.Fetcher.ByIDArch(this.ContractState.ID).FetchOne();

        // Before conclusion, the agreement or signing check is used, chosen by IsAgreement on the
        // freshly fetched state; failed checks throw, with formatted messages appended when any
        // exist.
        if (!curState.IsConclusion) {
            const string CustomExceptionMessage = "No sign method for Supplier due to the anonymous special digit certificate";

            var validationResult = curState.IsAgreement 
                                 ? this.CanAgreeContract()
                                 : this.CanSignContract();

            if (!validationResult.CanExecute) {
                var messages = validationResult.MessageFormat.Format();

                throw messages.Count > 0
                    ? new Exception(string.Format("{0}. {1}", CustomExceptionMessage, messages.DumpItems()))
                    : new Exception( CustomExceptionMessage );
            }
        }
        else if (!(this.CompleteInformationIsProvidedAboutCustomerSignleton && this.HasAvailableLimits)) {
            throw new Exception("No sign method for Supplier due to the anonymous special digit certificate");
        }
    }

    private ContractAction AddAction(string actionType) {
        var currentDate = SessionContext.GetTimestamp();

        var typePublishedInUploadServer = ContractActionType.Fetcher
                                                             .ByID(ContractActionType.ByConstIdArch(actionType))
                                                             .FetchOne();
            
        return ContractAction.New().WithDerived().InitiateFields(this, typePublishedInUploadServer, currentDate);
    }

    /// <summary>
    /// Adds the action.
    /// </summary>
    /// <param name="actionType"> Action type.
    /// </param>
    /// <param name="directSave"> Direct save. </param>
    /// <param name="additionalDate"> Additional date. </param>
    /// <param name="documentFile"> Document file. </param>
    /// <returns>
    /// </returns>
    public ContractAction AddAction(string actionType, bool directSave, DateTime? additionalDate = null, DocumentFile documentFile = null) {
        return this.AddAction(actionType, string.Empty, directSave, null, additionalDate, documentFile);
    }

    /// <summary>
    /// Adds the action.
    /// </summary>
    /// <param name="actionType"> Action type. </param>
    /// <param name="comment"> Comment. </param>
    /// <param name="contractState"> Contract state. </param>
    /// <param name="additionalDate"> Additional date. </param>
    /// <param name="documentFile"> Document file. </param>
    /// <returns>
    /// The <see cref="ContractAction"/>.
    /// </returns>
    public ContractAction AddAction(string actionType, string comment, ContractState contractState = null, DateTime? additionalDate = null, DocumentFile documentFile = null) {
        return this.AddAction(actionType, comment, true, contractState, additionalDate, documentFile);
    }

    /// <summary>
    /// Adds the action.
    /// </summary>
    /// <param name="actionType"> Action type. </param>
    /// <param name="comment"> Comment. </param>
    /// <param name="directSave"> Direct save. </param>
    /// <param name="contractState"> Contract state. </param>
    /// <param name="additionalDate"> Additional date. </param>
    /// <param name="documentFile"> Document file. </param>
    /// <returns>
    /// </returns>
    public ContractAction AddAction(string actionType, string comment, bool directSave, ContractState contractState = null, DateTime? additionalDate = null, DocumentFile documentFile = null)  {
        // Return yields default for a null state, so a null contractState goes to CreateAction.
        if (contractState.Return(o => o.IsConclusion)) {
            var digitCertificateUser = SessionContext.ResolveDigitalSignature();

            // In the conclusion state the action is created without the caller's state, date or
            // document and is signed when a certificate is present.
            return this.AddActionOnBehalfOfCustomer(actionType, comment, directSave);
        }

        return this.CreateAction(actionType, comment, directSave, contractState, additionalDate, documentFile);
    }

    /// <summary>
    /// The add action.
    /// </summary>
    /// <param name="contractId"> The contract id. </param>
    /// <param name="contractState"> The contract state. </param>
    /// <param name="executorType"> The executor type. </param>
    /// <param name="executorId"> The executor id. </param>
    /// <param name="digitCertificateId"> The digit certificate id. </param>
    /// <param name="actionType"> The action type. </param>
    /// <param name="comment"> The comment. </param>
    /// <param name="sign"> The sign. </param>
    public static void AddAction(int contractId, ContractState contractState, string executorType, int executorId, int? digitCertificateId, string actionType, string comment, byte[] sign) {
        var currentDate = SessionContext.GetTimestamp();

        var typeSigned = ContractActionType.Fetcher
                                            .ByConstIdArch(actionType)
                                            .FetchOne();
                
        var action = ContractAction.New();

        action.InitiateFields(Contract.TableResourcePath(contractId), contractState, executorType, executorId, digitCertificateId, typeSigned, comment, sign, currentDate);
    }

    /// <summary>
    /// The add action on behalf of customer.
    /// </summary>
    /// <param name="actionType"> The action type. </param>
    /// <param name="comment"> The comment. </param>
    /// <param name="directSave"> The direct save. </param>
    /// <returns> The <see cref="ContractAction"/>. </returns>
    private ContractAction AddActionOnBehalfOfCustomer(string actionType, string comment, bool directSave) {
        var action = this.CreateAction(actionType, comment, directSave);

        return this.SignAndSaveAction(action, directSave);
    }

    /// <summary>
    /// Creates a new action for supplier with given parameters.
    /// </summary>
    /// <param name="actionType"> Action type. </param>
    /// <param name="comment"> Comment. </param>
    /// <param name="directSave"> Direct save. </param>
    /// <param name="contractState"> Contract state. </param>
    /// <param name="additionalDate"> Additional date. </param>
    /// <param name="documentFile"> Document file. </param>
    /// <returns> Action. </returns>    
    private ContractAction CreateAction(string actionType, string comment, bool directSave, ContractState contractState = null, DateTime? additionalDate = null, DocumentFile documentFile = null) {
        var currentDate = SessionContext.GetTimestamp();

        var typeSigned = ContractActionType.Fetcher
                                            .ByConstIdArch(actionType)
                                            .FetchOne();
                
        var action = this.AddAction(actionType);
        action.InitiateFieldsFromDateTime(comment, documentFile, currentDate);

        // An additional date overrides the action date set from the current timestamp.
        if (additionalDate != null) {
            action.ActionDate = additionalDate.Value;
        }

        // A null or zero-id state falls back to the state bound to the action type; a type bound to no
        // state (a preparation failure) leaves the contract's state as it is.
        if (contractState.Return(o => o.ID) != 0) {
            action.Contract.ContractState = contractState;
        }
        else {
            var state = ContractState.Fetcher.ByConstIdArch(action.ContractActionType.ContractStateId).FetchOne();

            action.Contract.ContractState = state ?? action.Contract.ContractState;
        }

        return action;
    }

    private ContractAction SignAndSaveAction(ContractAction action, bool directSave) {
        byte[] sig;

        // Actions without a digital certificate are saved without a signature.
        if (action.DigitCertificate != null) {
            sig = action.DigitCertificate.SignXmlInString(this.MakeXmlForSign(action));
            action.Signature = sig;
        }

        // After a direct save the id is refreshed and the action reloaded, so the caller gets the
        // stored values.
        if (directSave) {
            action.Save();

            action.RefreshId();
            action.Load();
        }

        return action;
    }

    public string MakeXmlForSign(ContractAction action) {
        // MakeXmlForSign requires both the action and its certificate.
        if (action == null) {
            throw new ArgumentNullException("action is null");
        }

        if (action.DigitCertificate == null) {
            throw new ArgumentNullException("DigitCertificate is null");
        }

        string result = action.DigitCertificate.CreateXmlToSignContractAction(this.ID, new List<BaseObject>() { action });

        return result;
    }

    #region Внутренние сроки таймаута

    /// <summary>
    /// Крайний срок подписания проекта контракта участником
    /// </summary>
    public DateTime GetContractSignByParticipantLastDay() {
        var signByCustomerStartDateTime = this.ContractDocument.ByContractStates(this.ContractState);
        var cal = new Calendar(signByCustomerStartDateTime.PublicationDate);
            
        // Three days are counted by Calendar from the publication date of the document for the
        // current state.
        return cal.GetEndDate( QuotaTime.Represent.Days( 3 ) );
    }

    /// <summary>
    /// Вычисляет крайний срок блокировки участника заказчиком для заключения контракта.
    /// присуствует только в рамках 94-ого закона. 
    /// </summary>
    /// <param name="timeZoneHourDiv">количество часов, которые должны вычитаться из серверного времени.</param>
    /// <returns>Значение, содержащее крайний срок.</returns>
    public DateTime GetContractSignByCustomerBlockingDeadline( int? timeZoneHourDiv = null ) {
        // Takes the newest action of either listed type by create time; if there is none, the
        // deadline is twenty days after the participant-signed publication.
        var lastAction = this.GetLastContractAction( ContractActionType.ContractAlreadyConcluded, ContractActionType.ContractSignCustomerOffKnowlegments );

        // The contract is saved before the deadline is computed, so every call writes to storage.
        this.Save();

        if ( lastAction.NotExists() ) {
            return this.ContractDocument.ByContractState(ContractState.SignedByParticipant).ProjectStatePublicationDate.Value.AddDays(20);
        }

        // Measures the time left from the last such action's date plus twenty days until now;
        // under three whole days, in the published project state and with
        // FundsNotBlockedEnableContract, the deadline is rounded.
        TimeSpan diff = lastAction.ActionDate.AddDays(20) - SessionContext.GetTimestamp();

        if ( diff.Days < 3 && this.ContractState.ID == ContractState.PublishedProjectId && this.FundsNotBlockedEnableContract ) {
            // A given timeZoneHourDiv takes precedence; otherwise the session's hour difference is
            // used.
            timeZoneHourDiv = timeZoneHourDiv.GetValueOrDefault( SessionContext.GetTimeZoneHourDifference() );

            DateTime roundDown = this.ContractDocument.ByContractState(ContractState.SignedByParticipant).ProjectStatePublicationDate.Value.AddDays(20);

            // Rounds the hour up to the next multiple of four: hour 13 gives ((13 / 4) + 1) * 4 =
            // 16, hour 22 gives (5 + 1) * 4 = 24, midnight of the next day.
            int newHour = ( roundDown.Hour / 4 + 1 ) * 4;

            // The date part is taken before the time zone shift, so the shift moves the midnight
            // base and can move it into the previous day.
            roundDown = roundDown.Date;
            roundDown = roundDown.Subtract( TimeSpan.FromHours( timeZoneHourDiv.GetValueOrDefault() ) );

            return roundDown.AddHours(newHour).UtcToLocalTime();
        }

        // Outside the rounding case the deadline is twenty calendar days after the
        // participant-signed document was published, not after the last action.
        return this.ContractDocument.ByContractState(ContractState.SignedByParticipant).ProjectStatePublicationDate.Value.AddDays(20);
    }

    /// <summary>
    /// Вычисляет крайний срок блокировки участника заказчиком для заключения контракта.
    /// присуствует только в рамках 94-ого закона.
    /// </summary>
    /// <param name="dateTime">Дата начала события.</param>
    /// <param name="timeZoneHourDiv">Часовой пояс, в котором находится дата события.</param>
    public static DateTime GetContractSignByCustomerBlockingDeadline(DateTime dateTime, int timeZoneHourDiv) {
        // diff.Days truncates toward zero, so any remaining span under three whole days, including
        // a deadline already passed, takes the rounding branch.
        TimeSpan diff = dateTime.AddDays(20) - SessionContext.GetTimestamp();

        // Deadlines at least three days away are returned unrounded as twenty calendar days after
        // dateTime.
        if (diff.Days < 3) {
            var roundDown = dateTime.AddDays(20);

            // Same arithmetic as the instance overload: hour 13 gives 16, hour 22 gives 24; the
            // result is then added to midnight of the deadline day.
            var newHour = (roundDown.Hour / 4 + 1) * 4;

            roundDown = roundDown.Date;
            roundDown = roundDown.Subtract(TimeSpan.FromHours(timeZoneHourDiv));

            // This overload converts the result to universal time, while the instance overload
            // converts to local time.
            return roundDown.AddHours(newHour).ToUniversalTime();
                
        }
            
        return dateTime.AddDays(20);
    }

    /// <summary>
    /// Крайний срок подписания проекта контракта заказчиком.
    /// </summary>
    public DateTime? GetContractSignByCustomerLastDay()
    {
        PublishedUploadFile projectFile = this.ContractDocument.Documents
                                                                .FetcherEx
                                                                .Where( x => Or( x.Fetcher.ByConstIdArch( PublishedUploadFile.ContractConcludeId ),
                                                                                    x.Fetcher.ByConstIdArch( PublishedUploadFile.ContractSignByParticipantId ),
                                                                                    x.Fetcher.ByConstIdArch( PublishedUploadFile.StateAmendmentId ),
                                                                                    x.Fetcher.ByConstIdArch( PublishedUploadFile.StateApprovalId ),
                                                                                    x.Fetcher.ByConstIdArch( PublishedUploadFile.StateCancelId ) ) )
                                                                .OrderByDesc( PublishedUploadFile.GetPublishDate() )
                                                                .FirstOrDefault();
        // LoadFrom runs before the null check, so it gets the null when no project file matches.
        PublishedUploadFile.LoadFrom( projectFile );

        // With no matching published file there is no deadline, and null is returned.
        if( projectFile.IsNull() )
        {
            return null;
        }

        var actions = this.GetLastContractAction( ContractActionType.ContractPrepareFailure);

        DateTime? fromDate = null;

        // A preparation failure dated later than the newest published file becomes the start;
        // otherwise the file's publish date is used.
        if( actions.IsNotNull() && actions.ActionDate > projectFile.PublishDate.Value )
        {
            fromDate = actions.ActionDate;
        }
        else
        {
            fromDate = projectFile.PublishDate.Value;
        }

        int totalDays = 0;

        var Calendar = new Calendar( fromDate.Value );

        // When FundsNotBlockedEnableContract is set, the state checks are skipped and fifteen days
        // are counted from the chosen start.
        if( this.FundsNotBlockedEnableContract )
        {
            totalDays = 15;
        }
        else
        {
            // In participant-active states and in the default branch the count restarts from the
            // file's publish date and ignores a later preparation failure.
            if(ContractState.ParticipantActiveStates.Contains(projectFile.ContractState)) {
                totalDays = 3;
                Calendar = new Calendar(projectFile.PublishDate.Value);
            }
            else if(ContractState.FailureStates.Contains(projectFile.ContractState)) {
                totalDays = 10;
            }
            else if(ContractState.CustomerManagerActiveStates.Contains(projectFile.ContractState)) {
                totalDays = 3;
            }
            else if(this.ContractState.Id == ContractState.ConclusionId) {
                // In the conclusion state the separate conclusion calculation is used instead of a
                // day count.
                return this.CalculateDeadlineForConclusionState(projectFile.PublishDate.Value);
            }
            else {
                totalDays = 10;
                Calendar = new Calendar(projectFile.PublishDate.Value);
            }
        }

        return Calendar.GetEndDate(QuotaTime.Represent.Days(totalDays));
    }

    #endregion

    public ReductionCancelContract GetReductionCancelContract(bool createIfNotExist) {
        ReductionCancelContract rcanc = null;

        rcanc = ReductionCancelContracts.Fetcher
                                                .Select(ReductionCancelContract.GetDatePublishPath())
                                          .FetchOne<ReductionCancelContract>();
            
        // Without an existing cancellation, one is added only on request; otherwise null is
        // returned.
        if (rcanc.NotExists()) {
            if (createIfNotExist) {
                rcanc = ReductionCancelContracts.Add<ReductionCancelContract>();
            }
            else {
                rcanc = null;
            }
        }
            
        return rcanc;
    }

    public ReductionParticipantCancelContract GetReductionParticipantCancelContract(bool createIfNotExist = false) {
        return this.ReductionParticipantCancelContracts.Fetcher
                   .Select(ReductionParticipantCancelContract.GetDatePublishPath())
                                                       .FetchOne<ReductionParticipantCancelContract>() ??
               (createIfNotExist
                 ? this.ReductionParticipantCancelContracts
                       .Add<ReductionParticipantCancelContract>() : null);
    }

    /// <summary>
    /// Gets the can run.
    /// </summary>
    /// <returns>
    /// The <see cref="bool"/>.
    /// </returns>
    public bool CanEditDocuments() {
        var currentTime = SessionContext.GetTimestamp();
        // True before the working-hour offset past midnight today; editing is then allowed
        // regardless of the state validation.
        var supplierAnonymousDigitCertificate = currentTime < SessionContext.GetTimestamp().Date.AddHours(SessionContext.GetWorkingHourDifference());

        var validationResult = this.ContractState.IsAgreement ? this.CanAgreeContract() : this.CanSignContract();
            
        return supplierAnonymousDigitCertificate || (validationResult.CanExecute);
    }

    public static Contract GetContractForRequestForContractTermination(int contractId) {
        var contractTerminationId = RequestForContractTermination.Fetcher.Select(r => r.Id)
            .Where(r => r.ContractId , contractId)
            .Fetch().FirstOrDefault()?.Id;

        // Null when no termination request references the contract.
        if (contractTerminationId == null) {
            return null;
        }

        return RequestForContractTermination.Fetcher.ByID(contractTerminationId.Value).FetchOne().Contract;
    }

    /// <summary>
    /// A contract in force (concluded or partly executed) may be terminated once a termination request was made on it.
    /// </summary>
    public bool CanTerminate() {
        return (this.ContractState == ContractState.Available || this.ContractState == ContractState.CompletedPartly)
               && this.CheckConditionsOfRequestForContractTermination();
    }

    /// <summary>
    /// The reasons of the termination (the comments of its actions) are shown once the contract is terminated.
    /// </summary>
    public bool CanViewTerminationReason() {
        return this.ContractState != null && this.ContractState.ID == ContractState.TerminatedId;
    }

    public bool CanBeDeleted => this.ContractState.Id != ContractState.TerminatedId;

    /// <summary>
    /// Прекращает действие указанного контракта.
    /// </summary>
    /// <param name="request"></param>
    public void Terminate(RequestForContractTermination request) {
        // The state is set first so the messages and actions below see the terminated contract;
        // one Save at the end persists the state and the document flag.
        this.ContractState = ContractState.Fetcher.ByConstIdArch(ContractState.TerminatedId).Fetch().First();

        this.SendContractTerminatedMessages(request);
        this.AddContractTerminatedActions(request);
        this.ContractDocument.CanTerminate = false;

        this.Save();
    }

    private void SendContractTerminatedMessages(RequestForContractTermination request)  {
        var messages = MessageObject.Common.Contract.Factories.MessageFactory.CreateForTerminatedContract(this, request);

        foreach (var message in messages) {
            this.AddNotification(message);
        }
    }

    private void AddContractTerminatedActions(RequestForContractTermination request) {
        var customerSignTypeId = ContractActionType.Fetcher
            .ByConstIdArch(ContractActionType.ContractTerminatedCustomerId)
            .FetchOne().ID;

        var participantSignTypeId = ContractActionType.Fetcher
            .ByConstIdArch(ContractActionType.ContractTerminatedParticipantId)
            .FetchOne().ID;

        var currentTimestamp = SessionContext.GetTimestamp();

        var customerAction = ContractAction.New().WithDerived();
        // Two actions share one timestamp: the customer one carries the published reason and the
        // participant one the participant's reason.
        customerAction.Comment = request.PublishTerminationReason;
        customerAction.DateTime = currentTimestamp;
        customerAction.ContractId = this.ID;
        customerAction.ContractStateId = ContractState.TerminatedId;
        customerAction.ExecutorType = ContractAction.ExecutorTypeEnum.Customer;
        customerAction.ContractActionTypeId = customerSignTypeId;
        customerAction.Save();

        var participantAction = ContractAction.New().WithDerived();
        participantAction.Comment = request.ParticipantTerminationReason;
        participantAction.DateTime = currentTimestamp;
        participantAction.ContractId = this.ID;
        participantAction.ContractStateId = ContractState.TerminatedId;
        participantAction.ExecutorType = ContractAction.ExecutorTypeEnum.Supplier;
        participantAction.ContractActionTypeId = participantSignTypeId;
        participantAction.Save();
    }

    #region Исключение участников, проигравших сокращение

    public static ExpressionsList GetContractStatesDeniedForParticipantExpression() {
        // Terminated is removed from the active states; these ids are the ones included by the In
        // condition below.
        var participantActiveStatesExceptAnulledAndTerminated = ContractState.ParticipantActiveStates.Except(new[] { ContractState.TerminatedId });

        var valuesToExclude = participantActiveStatesExceptAnulledAndTerminated.Select(
            o => ContractState.ByConstIdArch(o).Id
        );

        var anullAndTerminatedCondition = new ExpressionsList
        {
            PathExpression.Ne( ContractState.GetIdPath()        , ContractState.AnnulledId   ),
            PathExpression.Ne( ContractState.GetIdPath()        , ContractState.TerminatedId ),
        };

        var nonActiveStatesList = new ExpressionsList(PriceOffers.AllStates.Except(new[] { ContractState.AnnulledId, ContractState.TerminatedId }).ToPathExpression());

        var undesirealbeValuesCondition = new ExpressionsList()
        {
            PathExpression.NotIn(ContractState.GetIdPath(), nonActiveStatesList.Expression),
            PathExpression.In(ContractState.GetIdPath(), valuesToExclude.ToPathExpression())
        };

       return undesirealbeValuesCondition.Or(
             anullAndTerminatedCondition,
             ExpressionsList.New ( new ExpressionsList { PathExpression.NotIn( ContractState.GetIdPath(), valuesToExclude.ToPathExpression() ) },
                                   PathExpression.Eq( ContractState.GetIdPath(), 0 ) )          // возвращает сотояние 0, если не используется в этом выражении и не присутвует в системе. Это сделано для исключения 'Empty Expressions List'
             );

    }

    public static int[] GetContractStatesDeniedForParticipantIds() {
        var participantActiveStatesExceptAnulledAndTerminated = ContractState.ParticipantActiveStates.Except( new[] { ContractState.TerminatedId } );

        // Amendment and clarification states are left out; signed-by-customer, terminated and
        // annulled are always added.
        return participantActiveStatesExceptAnulledAndTerminated.Except(new[] {ContractState.CustomerAmendmentId, ContractState.CustomerClarificationsId}).Select( o => ContractState.ByConstIdArch( o ).Id ).Concat( new[] { ContractState.SignedByCustomerId, ContractState.TerminatedId, ContractState.AnnulledId } ).ToArray();
    }
    #endregion

    public void AgreementConfirmation() {
        var request = ContractAgreementRequestAction.New( this.ContractDocument.Documents.CustomerAgreementDocumentType.Id );
        request.RegistratorIdColumn = ContractAgreementRequestAction.TableID;
        request.IsAllowRollback = true;

        this.Reload();
        request.ContractAgreementRequest.Fetcher.Fetch();

        var registratorHistory = this.Reduction.CreateRegistratorHistory( Constants.ЗапросСогласования );
        registratorHistory.RequestIdColumn = request.ContractAgreementRequest.ContractAgreementRequest.ID;
        registratorHistory.IsSendMessage   = true;
        registratorHistory.RequestIdDateColumn = SessionContext.GetTimestamp();
        this.Reduction.AddToChilds( registratorHistory );

        registratorHistory.Save();
    }

    /// <summary>
    /// Определяет необходимость согласования контракта с руководителем заказчика.
    /// </summary>
    public bool IsAgreementRequired() {
        var user = SessionContext.ResolveUser();
        Customer      customer = SessionContext.ResolveCurrentCustomer();
        bool required = false;

        // A contract employee whose accreditation is IsCustomerEcp never needs agreement.
        if( user.IsCustomerContractEmployee ) {
            var customerUser = user.GetCustomerUser();
            var customerAccreditation = customerUser.GetCustomerAccreditation();
            if( customerAccreditation.IsCustomerEcp ) {
                return false;
            }
        }

        // Agreement is needed only in agreement or approval states, for accredited users, when the
        // customer uses a money account or own funds, and then as the first customer setting says.
        if ( ( this.ContractState.IsAgreement || this.ContractState.IsApproval ) && user.HasCustomerAccreditation() ) {
            if ( customer.IntroducedMoneyAccount || customer.IsUsedDenSred ) {
                required = customer.CustomerSettings.Fetcher.Fetch().First().AgreeContractRequired;
            }
        }

        return required;
    }

    public bool NeedToAgreeContract() {
        var customerUser = SessionContext.ResolveUser().GetCustomerUser();

        return customerUser.GetCustomerAccreditation().IsContractManager 
               && SessionContext.ResolveCurrentCustomer().IsUsedDenSred;
    }

    public bool CanParticipantEditContract() {
        return this.ContractState.IsParticipantActive 
               || this.ContractState.IsCancel
               || this.ContractState.IsAgreement;
    }

    /// <summary>
    /// Проверяет возможность редактирования значения флажка согласования с контрольным органом
    /// </summary>
    public bool CanEditIsAgreedWithSupervisoryAuthorityValue() {
        var directorAccreditation = SessionContext.ResolveUser().GetCustomerUser().GetCustomerAccreditation();

        return IsAgreementWithSupervisoryAuthorityRequired() && this.PriceOffers.HasAvailableCustomerManagers();
    }

    /// <summary>
    /// Проверяет существование требования согласования с контрольным органом
    /// </summary>
    public bool IsAgreementWithSupervisoryAuthorityRequired() {
        var project = this.Reduction.ProjectAndTypeInfo.Project;

        return this.LotParticipant.IsWinner 
               && project.PlaceOfProvideTwoOrThreeFlags
               && SessionContext.ResolveCurrentCustomer().IsIntroducedMoneyAccount;
    }

    /// <summary>
    /// Gets the contract start date.
    /// </summary>
    /// <returns>
    /// The <see cref="DateTime"/>.
    /// </returns>
    public DateTime? GetContractStartDate() {
        return this.Protocol.ContractStartDate;
    }

    /// <summary>
    /// Расчет крайнего срока отправки проекта контракта участнику
    /// </summary>
    public DateTime SendingContractProjectToParticipantDeadline() {
        return Calendar.GetAddHours(this.Protocol.PublishDate, 24);
    }

    /// <summary>
    ///  Метод перевода контракта в состояние формирования реестра контрактов согласно
    ///  бизнес-логике работы с контрактом, по окончании всех установленных сроков 
    ///  для контракта.
    /// </summary>
    public string ReturnContractInStateFormation(DigitCertificate user) {
        var state = ContractState.EnsureIsLoaded();

        return user.GetByContractStateBasedContractSign(this);
    }

    public bool CanCustomerSignContract() {
        return ContractState.CustomerConclusionStates.Contains(this.ContractState.ID) 
               && this.CompleteInformationIsProvidedAboutCustomerSignleton  
               && this.CheckContractCanBeSent 
               && this.HasAvailableLimits;
    }

    public bool CanDenyAgreementBySupervisoryAuthority() {
        return this.CustomerSettings.LotSettings.CheckIsUsedContractPriceIncreaseJustification();
    }

    public bool CanIncreaseContractPrice(Customer currentCustomer) {
        var customerSetting = currentCustomer.CustomerSettings.Fetcher.Fetch().FirstOrDefault();

        return this.Reduction.ProjectAndTypeInfo.ProjectType.IsK2
               && ContractState.ParticipantActiveStates.Concat( ContractState.CustomerConclusionStates )
                                                            .Concat( ContractState.AgreementsStates )
                                                            .Contains( this.ContractState.ID )
               && this.CheckCustomerSetting(CustomerSetting.ExceedingCalculationRequired, customerSetting)
               && this.CheckCustomerSetting(CustomerSetting.ExceedingCalculationRequired2016, customerSetting);
    }

    public bool IsContractPriceVisible() {
        var customerUser = SessionContext.ResolveUser().GetCustomerUser();

        return SessionContext.CheckAllowing(ThisWorkingObjectAction.Set, Constants.ContractSectionFl) && customerUser.GetCustomerAccreditation().IsContractEmployee;
    }

    public ContractAction DenyAgreementBySupervisoryAuthority(string rejectReason, byte[] signature = null) {
        this.IsAgreedWithSupervisoryAuthority = false;
        this.AddTransaction(() => OrderUsers.DenyAgreementBySupervisoryAuthority.Run());

        // Saved before the action is added and again afterwards so the signature action is
        // persisted.
        this.Save();
        var signContractActionTypeId = ContractActionType.Fetcher
                                                            .ByConstId(ContractActionType.ContractAgreementRejectedSupervisoryAuthorityId)
                                                            .FetchOne().Id;
        this.SignatureAction(signContractActionTypeId, rejectReason, signature);
        this.Save();

        return this.GetActiveContractActionByTypeId(signContractActionTypeId);
    }

    /// <summary>
    /// Определяет необходимость создания контракта для следующего участника,
    /// по итогам обработки контракта текущим участником.
    /// Возвращает true, если необходимо создавать новый контракт с участником,
    /// занявшим следующее после текущего участника рейтинг и не achandoned
    /// </summary>
    public bool DoesNeedToCreateContractWithNextParticipant() {
        var reduction = this.Reduction.ProjectAndTypeInfo.Reduction;
        var protocolsWinners = reduction.GetWinners();

        // True only in participant-cancel states, when there are no winners or the winners not
        // marked abandoned are fewer than reduction.Kol.
        return ContractState.ParticipantCancelContractStates.Contains(this.ContractState.ID) 
               && (protocolsWinners.Count == 0 || protocolsWinners.Count(pw => pw.CurrentOrderState != CurrentOrderState.AbandonedParticipantId) < reduction.Kol );
    }
    
    public string GetCreateReductionCancelContractButtonName() {
        return this.ReductionParticipantCancelContracts.Exists()
            ? "Подтверждение отказа участника от заключения контракта"
            : "Подтверждение отказа участника от заключения контракта по собственной инициативе. [Обосновать]";
    }

    public bool CanCancelContractByParticipant() {
        return ContractState.CanCancelContractForStates.Contains(this.ContractState.ID);
    }

    public bool CanSendContractToParticipant => this.ContractState.ID == ContractState.FormationId;
    /// <summary>
    /// Joins the listed state groups and removes duplicates.
    /// </summary>
    public static ContractState[] RejectedContractStates => ContractState.CustomerConclusionStates.ConcatorEmptyList(ContractState.CustomerAgreementStates, ContractState.AgreementsStates)
                                                                        .ConcatorEmptyList(ContractState.StatesForTrustingParticipant, ContractState.SharedStatesForManyParticipants)
                                                                        .ConcatorEmptyList(ContractState.ParticipantActiveStates, ContractState.ForParticipantCancelleationStates)
                                                                        .ConcatorEmptyList(ContractState.ParticipantCancelContractStates, ContractState.ParticipantCancelSignStates)
                                                                        .Distinct()
                                                                        .ToArray();

    /// <summary>
    /// Определяет дату последнего отказа от сокращения по выбранному контракту
    /// </summary>
    public DateTime? GetLastReductionCancelContractPublishDate() {
        var reductionCancelContract = this.GetReductionCancelContract(false);

        return reductionCancelContract != null ? reductionCancelContract.DatePublish : (DateTime?)null;
    }

    /// <summary>
    /// Проверяет активен ли флажок "Заказчик является организацией (является бюджетным или автономным учреждением)"
    /// </summary>
    public bool IsBudgetOrAutonomousInstitutionActive() {
        var participant         = this.Participant;
        var participantTypeCode = participant.EnsureIsLoaded().ParticipantType.Code;
        bool isEntityIndividual = ReductionParticipant.Person == participantTypeCode;
           
        // Active for individuals, or when the budgetary-organisation exclusion flag is not set.
        return !this.ParticipantIsNotBudgetaryOrg || isEntityIndividual;
    }

    /// <summary>
    ///  Добавляет идентификаторы объектов, обращение к таблицам которых должно быть произведено при удалении заданного контракта
    /// </summary>    
    public void AddContractEntitiesToProcessListForDeleting(List<Process> processList) {
        var currentContract = this.Reload();

        processList.AddContractEntitiesToProcessListForDeleting( this.ID );
    }

    /// <summary>
    /// Creates the calendar event of the contract's current state (the states the procedure's contract events are
    /// made for); a contract in another state gets none.
    /// </summary>
    public void DetectContractStateAndCreateContractEvent() {
        var eventStates = new[] { ContractStateResolver.ProjectConsider, ContractStateResolver.NotSigned, ContractStateResolver.Conclude,
                                  ContractStateResolver.CancelledByWinner, ContractStateResolver.ConsideredWithError };

        if (this.ContractState != null && eventStates.Any(s => s != null && s.ID == this.ContractState.ID)) {
            CalendarEvent.CreateContractEvent(this.Reduction, this, reductionCustomer: this.ReductionCustomer);
        }
    }

    public CurrentEvent DetectCurrentEvent(CurrentEvent lastPerformedEvent) {
        Func<Contract, bool> condition =
            c => ContractState.ParticipantActiveStates.Contains(c.ContractState.ID)
                 || ContractState.ParticipantCancelStates.Contains(c.ContractState.ID);
        return this.DetectStateEvent( lastPerformedEvent, condition);
    }
}
