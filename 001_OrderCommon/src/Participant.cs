using System.Security.Principal;
using ORM.Engine;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using RTS.Web.Utils;
using Order.Services.Common;
using System;


using System;
using System.Security.Cryptography.X509Certificates;
using System.Web;

namespace Order.Common
{
    [Serializable]
	public partial class Participant : BaseObject, IPrincipal, IIdentity
	{
        /// <summary>
        /// Scope object for role checks, meant to be used in a using block so Dispose closes the
        /// scope: inside it the participant's roles are read from the given certificate (a service
        /// has no session to take them from). Scopes nest, per thread.
        /// </summary>
        public class CheckRolesMode : IDisposable
        {
            [ThreadStatic]
            private static CheckRolesMode _current;

            private readonly CheckRolesMode _previous;

            public Participant Participant { get; private set; }

            /// <summary>The certificate whose roles the participant has inside the scope.</summary>
            public ParticipantDigitCertificate ParticipantDigitCertificate { get; private set; }

            public CheckRolesMode(Participant participant, ParticipantDigitCertificate participantDigitCertificate)
            {
                Participant = participant;
                ParticipantDigitCertificate = participantDigitCertificate;
                _previous = _current;
                _current = this;
            }

            /// <summary>The innermost open scope of the thread; null outside any.</summary>
            internal static CheckRolesMode Current { get { return _current; } }

            public void Dispose()
            {
                if (_current == this)
                    _current = _previous;
            }
        }

        /// <summary>The same participant: the same object, or the same stored ID.</summary>
        private static bool IsSame(Participant a, Participant b)
        {
            return a != null && b != null && (ReferenceEquals(a, b) || a.ID != 0 && a.ID == b.ID);
        }

        private static bool IsState(CommonState state, CommonState expected)
        {
            return state != null && expected != null && state.ID == expected.ID;
        }

        /// <summary>
        /// The certificate the participant's roles are read from: the one of the open CheckRolesMode
        /// scope for this participant, else the session's certificate when this is the session's
        /// participant; null otherwise.
        /// </summary>
        private ParticipantDigitCertificate RolesCertificate
        {
            get
            {
                var mode = CheckRolesMode.Current;
                if (mode != null && IsSame(mode.Participant, this))
                    return mode.ParticipantDigitCertificate;
                return IsSame(AsParticipant(), this) ? AsParticipantDigitCertificate() : null;
            }
        }

        /// <summary>A role (CertificateOid) of the certificate of the open CheckRolesMode scope for this participant.</summary>
        private bool IsInRoleServiceMode(string oid)
        {
            var mode = CheckRolesMode.Current;
            var info = mode != null && IsSame(mode.Participant, this) ? Order.Common.CertificateInfo.Create(mode.ParticipantDigitCertificate) : null;
            return info != null && info.HasOid(oid);
        }

        public void AppendExportParticipantInfo(XmlTools builder) {}

        private string GetExportParticipantType() { return null; }

        /// <summary>
        /// The participant of the current session; null when the session is not a participant's.
        /// </summary>
        public static Participant AsParticipant() { return GlobalProcessor.CurrentParticipant; }

        /// <summary>
        /// The ID of the session's participant; 0 when there is none.
        /// </summary>
        public static Int32 AsParticipantID() { return AsParticipant() == null ? 0 : AsParticipant().ID; }

        public static Participant ParticipantReload() { return AsParticipant() == null ? null : (Participant)AsParticipant().Reload(); }

        public static Boolean IsParticipant() { return AsParticipant() != null; }

        /// <summary>
        /// Whether the object is the session's participant.
        /// </summary>
        public static Boolean IsParticipantEqual(BaseObject obj) { return obj is Participant && IsSame((Participant)obj, AsParticipant()); }

        /// <summary>
        /// Whether the ID is the session's participant's; never for 0.
        /// </summary>
        public static Boolean IsParticipantEqual(Int32 participant_id) { return participant_id != 0 && AsParticipantID() == participant_id; }

        public static ParticipantDigitCertificate AsParticipantDigitCertificate() { return GlobalProcessor.CurrentParticipantDigitCertificate; }

        public static CertificateInfo CertificateInfo { get { return Order.Common.CertificateInfo.Create(AsParticipantDigitCertificate()); } }

        /// <summary>
        /// Whether the session's participant holds the role (an OID of its certificate); never for null.
        /// </summary>
        public static Boolean IsInOidRole(String oid) { return AsParticipant() != null && AsParticipant().IsInRole(oid); }

        /// <summary>
        /// The roles of the session's participant, or of the given one, are the OIDs of the
        /// certificate it works with (see RolesCertificate); a null participant holds none. The
        /// service-mode variants read them from the open CheckRolesMode scope only.
        /// </summary>
        public static Boolean Роль_Администратор() { return Роль_Администратор(AsParticipant()); }

        public static Boolean Роль_Администратор(Participant participant) { return participant != null && participant.IsInRole(CertificateOid.id_eku_participant_admin); }

        public static Boolean Роль_Уполномоченный_специалист() { return Роль_Уполномоченный_специалист(AsParticipant()); }

        public static Boolean Роль_Уполномоченный_специалист(Participant participant) { return participant != null && participant.IsInRole(CertificateOid.id_eku_participant_authorized); }

        public static Boolean Роль_Специалист_с_правом_подписи_контракта() { return Роль_Специалист_с_правом_подписи_контракта(AsParticipant()); }

        public static Boolean Роль_Специалист_с_правом_подписи_контракта(Participant participant) { return participant != null && participant.IsInRole(CertificateOid.id_eku_participant_sign); }

        public Boolean Роль_Администратор_serviceMode() { return IsInRoleServiceMode(CertificateOid.id_eku_participant_admin); }

        public Boolean Роль_Уполномоченный_специалист_serviceMode() { return IsInRoleServiceMode(CertificateOid.id_eku_participant_authorized); }

        public Boolean Роль_Специалист_с_правом_подписи_контракта_serviceMode() { return IsInRoleServiceMode(CertificateOid.id_eku_participant_sign); }

        protected override void BeforeSave() {}

        public List<BaseObject> GetFilesByName(string doc_type) { return null; }

        public List<BaseObject> GetAllFilesByName(string doc_type) { return null; }

        /// <summary>
        /// 'new' hides the base static member. Code that reaches it through BaseObject gets the
        /// base version, not this one.
        /// </summary>
        public new static PathsCollection AllAttributes { get { return null; } }

        public static PathsCollection AllAttributesForView { get { return null; } }

        public static PathsCollection AllAttributesForConsole { get { return null; } }

        public int Сколько_имеется_не_прочтенных_писем() { return 0; }

        /// <summary>
        /// The out parameter is always assigned: null when the answer is true, else why not. A
        /// participant applies when it is enabled, accredited (its request approved) and works with
        /// the certificate of an administrator or an authorized specialist.
        /// </summary>
        public bool Разрешено_ли_подавать_заявки_на_участие(out string info)
        {
            info = !Enabled ? "Участник отключен"
                : !IsState(QueryState, CommonState.Утвержден) ? "Участник не аккредитован"
                : !Роль_Администратор(this) && !Роль_Уполномоченный_специалист(this) ? "Нет права подавать заявки на участие"
                : null;
            return info == null;
        }

        public bool Разрешено_подавать_заявку_на_кредит(Reduction reduction, out string info) { return Разрешено_подавать_заявку_на_кредит(reduction, false, out info); }

        /// <summary>
        /// A credit request goes with an application to the procedure, so the same checks apply;
        /// skipTimeCheck leaves out the check of the procedure's application period.
        /// </summary>
        public bool Разрешено_подавать_заявку_на_кредит(Reduction reduction, bool skipTimeCheck, out string info) { return Разрешено_ли_подать_заявку_на_участие_в_лоте(reduction, null, skipTimeCheck, out info); }

        public bool Разрешено_ли_подать_заявку_на_участие_в_лоте(Reduction reduction, LotParticipant lotParticipant, out string info) { return Разрешено_ли_подать_заявку_на_участие_в_лоте(reduction, lotParticipant, false, out info); }

        /// <summary>
        /// The participant may apply, has no other current application to the procedure than the
        /// given one and, unless skipTimeCheck, the procedure takes applications now (its state and
        /// its application end date).
        /// </summary>
        public bool Разрешено_ли_подать_заявку_на_участие_в_лоте(Reduction reduction, LotParticipant lotParticipant, bool skipTimeCheck, out string info)
        {
            if (!Разрешено_ли_подавать_заявки_на_участие(out info))
                return false;
            var current = Получить_текущую_заявку_на_участие(reduction);
            if (current != null && !ReferenceEquals(current, lotParticipant) && (lotParticipant == null || current.ID != lotParticipant.ID))
                info = "Заявка на участие уже подана";
            else if (!skipTimeCheck && (reduction.State == null || reduction.State.ID != ReductionState.Подача_заявок.ID))
                info = "Прием заявок не проводится";
            else if (!skipTimeCheck && reduction.RequestEndDate.HasValue && reduction.RequestEndDate.Value <= DateTime.Now)
                info = "Срок подачи заявок истек";
            return info == null;
        }

        /// <summary>
        /// Whether the participant may take part in the procedure: it may apply and, when the
        /// procedure is on a platform, it is accredited there.
        /// </summary>
        public bool Вопрос_a(Reduction reduction, out string info)
        {
            if (!Разрешено_ли_подавать_заявки_на_участие(out info))
                return false;
            if (reduction.Etp != null && !Вопрос_Участник_аккредитован_на_площадке(reduction.Etp.ID))
                info = "Участник не аккредитован на площадке " + reduction.Etp.Name;
            return info == null;
        }

        /// <summary>The participant's application to the procedure that is not withdrawn; null when there is none.</summary>
        public LotParticipant Получить_текущую_заявку_на_участие(Reduction reduction)
        {
            return SearchByAttributes<LotParticipant>(new Hashtable { { "Participant", this }, { "Reduction", reduction } })
                .LastOrDefault(application => !application.IsCancel);
        }

        /// <summary>Whether the participant has an account on the platform that is not disabled.</summary>
        public bool Вопрос_Участник_аккредитован_на_площадке(int platformId)
        {
            var account = GetPlatformAccount(platformId);
            return account != null && !account.Disable;
        }

        public void AddNotification(Message message) {}

        public NotificationObject AddNotification(Int32 type, DateTime startDate) { return null; }

        public void AddNotification(RegistratorHistory reg_history) {}

        // The life-cycle steps change the participant and record an action named after the step;
        // the caller saves the participant, and the action with it.

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Внести_изменения(bool enableRegistratorHistory)
        {
            LastChangeDate = DateTime.Now;
            if (enableRegistratorHistory)
                AddAction(null);
        }

        /// <summary>The accreditation request is sent: it waits for the operator's decision.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Отправлено_на_рассмотрение()
        {
            QueryState = CommonState.На_рассмотрении;
            HaveAcreditationRequest = true;
            AddAction(null);
        }

        /// <summary>The request is approved: the participant is accredited and enabled.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Утвержден()
        {
            QueryState = CommonState.Утвержден;
            HaveAcreditationRequest = false;
            Enabled = true;
            AddAction(null);
        }

        /// <summary>The request is rejected for the reason given.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Отклонен(string str)
        {
            QueryState = CommonState.Отклонен;
            HaveAcreditationRequest = false;
            AddAction(null, str);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Активировать()
        {
            Enabled = true;
            AddAction(null);
        }

        /// <summary>The participant is disabled for the reason given.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Отключить(string str)
        {
            Enabled = false;
            AddAction(null, str);
        }
    
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Внесены_и_опубликованы_изменения()
        {
            LastChangeDate = DateTime.Now;
            AddAction(null);
        }

        /// <summary>The credit organisation is told of the credit request by a letter.</summary>
        public void SendNotificationsAboutCreditRequests(CreditRequest creditRequest)
        {
            Message.Отправить_письмо(this, "Заявка на кредит", string.Format("Поступила заявка на кредит № {0} участника {1} на сумму {2:n}.",
                creditRequest.Number, creditRequest.Participant == null ? null : creditRequest.Participant.Name, creditRequest.CreditSum), true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Внесены_изменения()
        {
            LastChangeDate = DateTime.Now;
            AddAction(null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Внесены_изменения_в_аккредитацию()
        {
            LastChangeDate = DateTime.Now;
            AddAction(null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Добавлен_файл()
        {
            LastChangeDate = DateTime.Now;
            AddAction(null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParticipantAction AddAction(string actionType) { return AddAction(actionType, null, false, 1); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParticipantAction AddAction(string actionType, Etp etp) { return AddAction(actionType, null, false, 1, etp); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParticipantAction AddAction(string actionType, bool direct_save) { return AddAction(actionType, null, direct_save, 1); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParticipantAction AddAction(string actionType, string comment, Etp etp) { return AddAction(actionType, comment, false, 1, etp); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParticipantAction AddAction(string actionType, string comment) { return AddAction(actionType, comment, false, 1); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParticipantAction AddAction(string actionType, string comment, bool direct_save) { return AddAction(actionType, comment, direct_save, 1); }

        /// <summary>
        /// Full overload; the others pass their own frame as depth. Records an action of the
        /// participant by the session's user: without an actionType it is named after the method
        /// depth frames above the caller's call (the life-cycle step, "Утвержден"). With direct_save
        /// the action is stored at once, else it is stored when the participant is saved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ParticipantAction AddAction(string actionType, string comment, bool direct_save, int depth, Etp etp = null)
        {
            var action = new ParticipantAction
            {
                ParticipantParent = this,
                Participant = this,
                Type = actionType ?? new StackFrame(depth + 1).GetMethod().Name.Replace('_', ' '),
                Comment = comment,
                Date = DateTime.Now,
                User = Order.Common.User.CurrentUser,
                Etp = etp,
            };
            if (direct_save)
                action.Save();
            else
                PerformedActions.Add(action);
            return action;
        }

        /// <summary>The participant's latest stored action; null when there is none.</summary>
        public ParticipantAction GetLastAction()
        {
            return SearchByAttributes<ParticipantAction>(new Hashtable { { "ParticipantParent", this } })
                .OrderBy(action => action.Date).ThenBy(action => action.ID).LastOrDefault();
        }

        public void Создать_все_счета() {}

        public Account Создать_счет(int platformId) { return Создать_счет(platformId, false); }

        /// <summary>
        /// The participant's account on the platform, numbered by the participant, stored at once;
        /// disabled accounts do not count as accreditation on the platform.
        /// </summary>
        private Account Создать_счет(int platformId, bool disabled)
        {
            var account = new Account
            {
                Participant = this,
                Etp = LoadObject<Etp>(platformId),
                Number = Number,
                Disable = disabled,
                CreationDate = DateTime.Now,
            };
            account.Save();
            return account;
        }

        private void Update94FLAccount(Account account) {}

        /// <summary>The participant's account on the platform; null when it has none.</summary>
        public Account GetPlatformAccount(Int32 platformId)
        {
            return SearchByAttributes<Account>(new Hashtable { { "Participant", this }, { "Etp.ID", platformId } }).FirstOrDefault();
        }

        public void GenerateNumber(){}

        public void GenerateNumber(Int32 year, Int32 number){}

        public Boolean EMailCheckedIsNull { get { return true; } }

        public Boolean IsAccreditatedOn94FL { get { return true; } }

        /// <summary>
        /// Hides the base login attribute set with 'new', so the static type used at the call site
        /// decides which set is returned.
        /// </summary>
        public new static PathsCollection AllBaseAttributesForLogin { get { return null; } }

        public void SendMessage_ForEmailChecked(String specificSite = null) {}

        public static Participant Найти_по_INNKPP(String inn, String kpp) { return Найти_по_INNKPP(inn, kpp, true); }

        /// <summary>
        /// The participant of the INN and KPP; without bExactKPPMatch, when none has that KPP, the
        /// first one of the INN. Null when none is found.
        /// </summary>
        public static Participant Найти_по_INNKPP(String inn, String kpp, bool bExactKPPMatch)
        {
            var found = SearchByAttributes<Participant>(new Hashtable { { "INN", inn } });
            return found.FirstOrDefault(participant => participant.KPP == kpp) ?? (bExactKPPMatch ? null : found.FirstOrDefault());
        }

        public static Participant SelectByUNP(string unp) { return null; }

        public static Participant SelectByIIN(string iin, PathsCollection returnAttributes) { return null; }

        public static Participant SelectByBIN(string bin, PathsCollection returnAttributes) { return null; }

        /// <summary>
        /// Reports unique for any input, including null inn, null kpp or a null current
        /// participant.
        /// </summary>
        public static Boolean Проверка_INNKPP_является_уникальным(String inn, String kpp, Participant current) { return true; }

        public static Boolean IsUniqueUnpExists(String unp) { return true; }

        public static Boolean Проверка_Names_является_уникальным(String full_name, String name, Participant current) { return true; }

        public void UpdateAllowTransferDataValue(Boolean newValue) {}

        public Boolean IsRegisteredOnB2B() { return true; }

        public void AddPartnerParticipant(int partnerParticipantId) {}

        public void CreatePaymentRequisites(PaymentRequisites paymentRequisites) {}

        /// <summary>
        /// Always returns 0, so ids taken from it are not distinct between calls.
        /// </summary>
        private int GetNextRequisiteHistoryID() { return 0; }

        public void DeletePaymentRequisites(PaymentRequisites paymentRequisites) {}

        public PaymentRequisites GetPaymentRequisites(int requisiteId) { return null; }

        /// <summary>
        /// Returns null, not an empty list, whatever the filter. Enumerating the result needs a
        /// null check.
        /// </summary>
        public List<PaymentRequisites> GetPaymentRequisiteList(bool creditPaymentRequisitesOnly = false) { return null; }

        public bool CheckRequisiteExistenceByName(string requisiteName) { return true; }

        /// <summary>
        /// A request of the type may be made when there is none of it, or the last one was rejected,
        /// or its accreditation has ended.
        /// </summary>
        public bool CanAccreditate(AccreditationType type)
        {
            var current = GetAccreditationState(type.ID);
            return current == null || IsState(current.State, CommonState.Отклонен)
                || current.EndDate.HasValue && current.EndDate.Value < DateTime.Now;
        }

        public List<ParticipantFile> GetOnlyRequiredDocumentsForLotParticipant() { return null; }

        public bool HasAllRequiredDocumentsForLotParticipant() { return true; }

        public List<string> GetMissedRequiredDocumentTypes(List<ParticipantFile> currentFiles) { return null; }

        public bool CanDisableFile(ParticipantFile fileToDisable) { return true; }

        public bool IsDocumentTypeRequired(string documentType) { return true; }

        public string[] GetRequiredDocumentTypes() { return null; }

        public string GetMinimalDocumentSetListHelp() { return null; }

        public string GetMissedDocumentTypeListHelp() { return null; }

        public ParticipantSubdomain GetSubdomain() { return null; }

        public bool CanReaccreditate(out string errorMessage) { errorMessage = null; return true; }

        public List<ParticipantAccreditation> GetAllAccreditations() { return Accreditations.OfType<ParticipantAccreditation>().ToList(); }

        /// <summary>The participant's latest accreditation (request) of the type; null when there is none.</summary>
        public ParticipantAccreditation GetAccreditationState(int accreditationType)
        {
            return GetAllAccreditations().Where(accreditation => accreditation.Type != null && accreditation.Type.ID == accreditationType)
                .OrderBy(accreditation => accreditation.ID).LastOrDefault();
        }

        /// <summary>Whether the accreditation of the type is approved and in force on the date.</summary>
        public bool CheckAccreditationByDate(int accreditationType, DateTime checkedDate)
        {
            var accreditation = GetAccreditationState(accreditationType);
            return accreditation != null && IsState(accreditation.State, CommonState.Утвержден)
                && (!accreditation.StartDate.HasValue || accreditation.StartDate.Value <= checkedDate)
                && (!accreditation.EndDate.HasValue || checkedDate <= accreditation.EndDate.Value);
        }

        public List<Account> GetAllEnabledAccounts() { return null; }

        /// <summary>
        /// The participant's accreditation of the type made a new request again (a new one when it
        /// has none): in the forming state, dated lastChangeDate, without period or signature; its
        /// flag is cleared. Stored at once.
        /// </summary>
        public ParticipantAccreditation AddOrResetAccreditation(AccreditationType accreditationType, DateTime lastChangeDate)
        {
            var accreditation = GetAccreditationState(accreditationType.ID) ?? new ParticipantAccreditation { Participant = this, Type = accreditationType };
            accreditation.State = CommonState.Формирование;
            accreditation.LastChangeDate = lastChangeDate;
            accreditation.RequestDate = lastChangeDate;
            accreditation.StartDate = null;
            accreditation.EndDate = null;
            accreditation.Signature = null;
            accreditation.Save();
            SetAccreditationFlag(accreditationType, false);
            return accreditation;
        }

        /// <summary>
        /// Sets (or clears) the type's bit in AccreditationFlags: the bit of the type's place among
        /// the accreditation types by ID (Госзаказ, the lowest, is bit 0).
        /// </summary>
        public void SetAccreditationFlag(AccreditationType Type, bool bSet = true)
        {
            var place = SearchByAttributes<AccreditationType>().Select(type => type.ID).OrderBy(id => id).ToList().IndexOf(Type.ID);
            var flag = 1 << place;
            AccreditationFlags = bSet ? AccreditationFlags | flag : AccreditationFlags & ~flag;
        }

        /// <summary>
        /// Rejection checks return true for any date. A params call with no reject types gives the
        /// same answer.
        /// </summary>
        public bool RejectedBySecondPartTwiceInAQuarter(DateTime date, params RejectTypeByLaw[] rejectTypes) { return true; }

        public bool RejectedBySecondPartTwiceOrMoreFL44(DateTime date) { return true; }

        public bool Дважды_отклонен_по_вторым_частям_FL94(DateTime date) { return true; }

        /// <summary>The participant signed the credit agreement: its credit order file carries its signature.</summary>
        public bool Подписано_Соглашение_по_кредитам() { return CreditOrder != null && CreditOrder.Signature != null; }

        /// <summary>The request goes by the code: the code exists and the request may use it (reusable, unused or used by it).</summary>
        public bool Заявка_на_кредит_проходит_по_промокоду(int creditRequestId, string promotionCode, DateTime date, int? creditorganizationId = null) { return CreditPromotionCode.Find(promotionCode, date, creditorganizationId).Any(code => code.IsFreeFor(creditRequestId)); }

        /// <summary>A code of the value valid on the date is stored, of the credit organisation when one is given.</summary>
        public bool Промокод_существует(int creditRequestId, string promotionCode, DateTime date, int? creditorganizationId = null) { return CreditPromotionCode.Find(promotionCode, date, creditorganizationId).Any(); }

        public CreditOrganizationParameters GetCreditParameters() { return GetCreditOrganizationParameters(); }

        /// <summary>
        /// Returns 0 whether or not onlyEnabled is set.
        /// </summary>
        public int GetAccountCount(bool onlyEnabled) { return 0; }

        public bool CheckInterestGoods(List<string> okdpList) { return true; }

        public int GetInterestProcedureCount(List<Procedure> procedureList) { return 0; }

        /// <summary>The participant is told by a letter of its account's credit limit, or that the limit is closed.</summary>
        public void SendNotificationAboutCreditLimit(Account account)
        {
            Message.Отправить_письмо(this, "Кредитный лимит", account.CloseCreditLimit
                ? string.Format("Кредитный лимит счета {0} закрыт.", account.Number)
                : string.Format("Кредитный лимит счета {0}: {1:n}.", account.Number, account.CreditLimit), true);
        }

        public string GetParticipantRequestAgreement(FederalLaw federalLaw) { return null; }

        public bool IsРоссия { get { return true; } }

        public string CountryCode { get { return null; } }

        public bool IsFromTheSameRegion(Customer customer) { return true; }

        public string GetParticipantStringIdNumber() { return null; }

        public DocumentFile CreateAccreditationPrintForm(byte[] signature) { return null; }

        /// <summary>The criteria of the accounts that have blocked money to show.</summary>
        public static Criteria GetShowBlockedMoneyCriteria() { return new Criteria(typeof(Account), new Filter(Criterion.Create("BlockedSum", 0m, CriterionOperator.Greater))); }

        /// <summary>The participant's latest parameters as a credit organisation; null when it has none.</summary>
        public CreditOrganizationParameters GetCreditOrganizationParameters() { return CreditOrganizationParameters.Cast<CreditOrganizationParameters>().LastOrDefault(); }


        /// <summary>
        /// IIdentity member. AuthenticationType is null, and IsAuthenticated below is always true,
        /// so a participant object always counts as authenticated.
        /// </summary>
        public string AuthenticationType { get { return null; } }

        public bool IsAuthenticated { get { return true; } }

        /// <summary>
        /// IPrincipal.Identity: the participant is its own identity.
        /// </summary>
        public IIdentity Identity { get { return this; } }

        /// <summary>
        /// A role is an OID (CertificateOid) of the certificate the participant works with (see
        /// RolesCertificate); null is never held.
        /// </summary>
        public bool IsInRole(string role)
        {
            var info = role == null ? null : Order.Common.CertificateInfo.Create(RolesCertificate);
            return info != null && info.HasOid(role);
        }
    }
}
