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

        /// <summary>
        /// The participant as the registry (OOS) exports it: its type, its identifiers (INN, KPP and
        /// OGRN for a Russian one, its identification number and country for a foreign one), name and
        /// postal address.
        /// </summary>
        public void AppendExportParticipantInfo(XmlTools builder)
        {
            builder.AppendIfNotEmpty("participantType", GetExportParticipantType());
            if (IsРоссия)
            {
                builder.AppendIfNotEmpty("inn", INN);
                builder.AppendIfNotEmpty("kpp", KPP);
                builder.AppendIfNotEmpty("ogrn", OGRN);
            }
            else
            {
                builder.AppendIfNotEmpty("idNumber", GetParticipantStringIdNumber());
                builder.AppendIfNotEmpty("countryCode", CountryCode);
            }
            builder.AppendIfNotEmpty("organizationName", FullName ?? Name);
            builder.AppendIfNotEmpty("postAddress", Address == null ? null : Address.FullPostAddress ?? Address.FullAddress);
        }

        /// <summary>
        /// The registry's participant type: U a legal entity, IP a sole trader, P a natural person
        /// (a participant of no type is a legal entity); F is added for a foreign one.
        /// </summary>
        private string GetExportParticipantType()
        {
            var code = ParticipantType == null ? ReductionParticipant.Legal : ParticipantType.Code;
            var type = code == ReductionParticipant.Person ? "P" : code == ReductionParticipant.Entrepreneur ? "IP" : "U";
            return IsРоссия ? type : type + "F";
        }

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

        /// <summary>The participant's files kept under the document type that are not disabled.</summary>
        public List<BaseObject> GetFilesByName(string doc_type)
        {
            return GetAllFilesByName(doc_type).Where(file => !((ParticipantFile)file).IsDisable).ToList();
        }

        /// <summary>All the participant's files kept under the document type, disabled ones included.</summary>
        public List<BaseObject> GetAllFilesByName(string doc_type)
        {
            return (ParticipantFiles.GetFilesByName(doc_type) ?? new BaseObject[0]).ToList();
        }

        /// <summary>
        /// 'new' hides the base static member. Code that reaches it through BaseObject gets the
        /// base version, not this one.
        /// </summary>
        public new static PathsCollection AllAttributes { get { return null; } }

        public static PathsCollection AllAttributesForView { get { return null; } }

        public static PathsCollection AllAttributesForConsole { get { return null; } }

        /// <summary>The letters sent to the participant that it has not read (hidden ones left out).</summary>
        public int Сколько_имеется_не_прочтенных_писем()
        {
            return SearchByAttributes<MessageSend>(new Hashtable { { "Participant", this } }).Count(send => !send.IsRead && !send.IsHidden);
        }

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

        // The notifications are added to the participant's list and saved with the participant.

        /// <summary>A notification that sends the message (to this participant when it names no one).</summary>
        public void AddNotification(Message message)
        {
            if (message.Participant == null)
                message.Participant = this;
            Notifications.Add(new NotificationObject { Participant = this, ActionMessage = message, CreateDate = DateTime.Now, StartDate = DateTime.Now });
        }

        /// <summary>
        /// A notification of the type from startDate; at most one of each type is kept, so an
        /// existing one is returned as it is.
        /// </summary>
        public NotificationObject AddNotification(Int32 type, DateTime startDate)
        {
            var existing = Notifications.OfType<NotificationObject>().FirstOrDefault(notification => notification.Type == type);
            if (existing != null)
                return existing;
            var added = new NotificationObject { Participant = this, Type = type, CreateDate = DateTime.Now, StartDate = startDate };
            Notifications.Add(added);
            return added;
        }

        /// <summary>A notification of the registrator's event.</summary>
        public void AddNotification(RegistratorHistory reg_history)
        {
            Notifications.Add(new NotificationObject { Participant = this, RegistratorHistory = reg_history, CreateDate = DateTime.Now, StartDate = DateTime.Now });
        }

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

        /// <summary>
        /// An account on each stored platform where the participant has none; the account on the
        /// state orders' platform (Rts) follows the participant's 94-FL accreditation.
        /// </summary>
        public void Создать_все_счета()
        {
            foreach (var etp in SearchByAttributes<Etp>())
            {
                var account = GetPlatformAccount(etp.ID) ?? Создать_счет(etp.ID);
                if (Etp.Rts != null && etp.ID == Etp.Rts.ID)
                    Update94FLAccount(account);
            }
        }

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

        /// <summary>The account is enabled while the participant is accredited on 94-FL, else disabled; stored at once.</summary>
        private void Update94FLAccount(Account account)
        {
            account.Disable = !IsAccreditatedOn94FL;
            account.Save();
        }

        /// <summary>The participant's account on the platform; null when it has none.</summary>
        public Account GetPlatformAccount(Int32 platformId)
        {
            return SearchByAttributes<Account>(new Hashtable { { "Participant", this }, { "Etp.ID", platformId } }).FirstOrDefault();
        }

        /// <summary>
        /// The next number of the year of registration (this year when the participant is not
        /// registered yet): one more than the greatest number of that year.
        /// </summary>
        public void GenerateNumber()
        {
            var year = (RegistrationDate == default(DateTime) ? DateTime.Now : RegistrationDate).Year;
            var prefix = year + "-";
            var last = SearchByAttributes<Participant>().Where(participant => participant.Number != null && participant.Number.StartsWith(prefix))
                .Select(participant => { int number; return int.TryParse(participant.Number.Substring(prefix.Length), out number) ? number : 0; })
                .DefaultIfEmpty(0).Max();
            GenerateNumber(year, last + 1);
        }

        // # chosen: the participant's number is the year and its place among that year's
        // participants, "2025-17".
        public void GenerateNumber(Int32 year, Int32 number) { Number = year + "-" + number; }

        /// <summary>Whether the e-mail has not been checked either way yet (no value is stored).</summary>
        public Boolean EMailCheckedIsNull { get { return Get<Boolean?>("EMailChecked") == null; } }

        /// <summary>Whether the participant's state orders' (Госзаказ, 94-FL) accreditation is approved and in force now.</summary>
        public Boolean IsAccreditatedOn94FL { get { return CheckAccreditationByDate(AccreditationType.Госзаказ.ID, DateTime.Now); } }

        /// <summary>
        /// Hides the base login attribute set with 'new', so the static type used at the call site
        /// decides which set is returned.
        /// </summary>
        public new static PathsCollection AllBaseAttributesForLogin { get { return null; } }

        /// <summary>
        /// Sends the participant a letter to confirm its e-mail: the site (specificSite, else the
        /// platform's) and the participant's code (its Guid, made when it has none) to confirm with.
        /// </summary>
        public void SendMessage_ForEmailChecked(String specificSite = null)
        {
            if (string.IsNullOrEmpty(Guid))
                Guid = System.Guid.NewGuid().ToString();
            Message.Отправить_письмо(this, "Подтверждение адреса электронной почты",
                "Адрес " + EMail + " указан для " + Name + " на площадке " + (specificSite ?? EtpSetting.SiteHref)
                + ". Для подтверждения адреса введите на площадке код " + Guid + ".", true);
        }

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

        /// <summary>The participant of the UNP (Belarus); null when there is none. The same for IIN and BIN (Kazakhstan) below.</summary>
        public static Participant SelectByUNP(string unp) { return SearchByAttributes<Participant>(new Hashtable { { "UNP", unp } }).FirstOrDefault(); }

        public static Participant SelectByIIN(string iin, PathsCollection returnAttributes) { return SearchByAttributes<Participant>(new Hashtable { { "IIN", iin } }).FirstOrDefault(); }

        public static Participant SelectByBIN(string bin, PathsCollection returnAttributes) { return SearchByAttributes<Participant>(new Hashtable { { "BIN", bin } }).FirstOrDefault(); }

        /// <summary>
        /// No other participant has the INN and KPP; the current participant is not counted as its
        /// own duplicate.
        /// </summary>
        public static Boolean Проверка_INNKPP_является_уникальным(String inn, String kpp, Participant current)
        {
            return !SearchByAttributes<Participant>(new Hashtable { { "INN", inn }, { "KPP", kpp } }).Any(participant => !IsSame(participant, current));
        }

        /// <summary>Whether a participant with the UNP (the payer's unique number) is already registered.</summary>
        public static Boolean IsUniqueUnpExists(String unp) { return SelectByUNP(unp) != null; }

        /// <summary>No other participant has the full name or the name (an empty one is not compared).</summary>
        public static Boolean Проверка_Names_является_уникальным(String full_name, String name, Participant current)
        {
            return !SearchByAttributes<Participant>().Any(participant => !IsSame(participant, current)
                && (!string.IsNullOrEmpty(full_name) && participant.FullName == full_name || !string.IsNullOrEmpty(name) && participant.Name == name));
        }

        /// <summary>Sets whether the participant's data may be passed on, and stores the participant.</summary>
        public void UpdateAllowTransferDataValue(Boolean newValue)
        {
            AllowTransferData = newValue;
            LastChangeDate = DateTime.Now;
            Save();
        }

        /// <summary>Whether the participant has an account on the B2B-Center platform.</summary>
        public Boolean IsRegisteredOnB2B() { return Etp.B2BCenter != null && GetPlatformAccount(Etp.B2BCenter.ID) != null; }

        /// <summary>Records the participant of the ID as this one's partner (once), stored at once.</summary>
        public void AddPartnerParticipant(int partnerParticipantId)
        {
            if (!SearchByAttributes<PartnerParticipant>(new Hashtable { { "Participant", this }, { "PartnerParticipantID", partnerParticipantId } }).Any())
                new PartnerParticipant { Participant = this, PartnerParticipantID = partnerParticipantId }.Save();
        }

        /// <summary>
        /// Stores the requisites as the participant's, in force from now; new requisites (not a
        /// copy of older ones) start a history of their own.
        /// </summary>
        public void CreatePaymentRequisites(PaymentRequisites paymentRequisites)
        {
            paymentRequisites.Participant = this;
            if (paymentRequisites.ActivationTime == null)
                paymentRequisites.ActivationTime = DateTime.Now;
            if (paymentRequisites.RequisiteHistoryID == 0)
                paymentRequisites.RequisiteHistoryID = GetNextRequisiteHistoryID();
            paymentRequisites.Save();
        }

        /// <summary>One more than the greatest history ID of the stored requisites.</summary>
        private int GetNextRequisiteHistoryID()
        {
            return SearchByAttributes<PaymentRequisites>().Select(requisites => requisites.RequisiteHistoryID).DefaultIfEmpty(0).Max() + 1;
        }

        /// <summary>The requisites stop being in force now; they stay stored for the history.</summary>
        public void DeletePaymentRequisites(PaymentRequisites paymentRequisites)
        {
            paymentRequisites.EndTime = DateTime.Now;
            paymentRequisites.Save();
        }

        /// <summary>The participant's requisites of the ID; null when it has none of that ID.</summary>
        public PaymentRequisites GetPaymentRequisites(int requisiteId)
        {
            return SearchByAttributes<PaymentRequisites>(new Hashtable { { "Participant", this } }).FirstOrDefault(requisites => requisites.ID == requisiteId);
        }

        /// <summary>
        /// The participant's requisites in force (not ended); with creditPaymentRequisitesOnly only
        /// those given for a borrower's credit.
        /// </summary>
        public List<PaymentRequisites> GetPaymentRequisiteList(bool creditPaymentRequisitesOnly = false)
        {
            return SearchByAttributes<PaymentRequisites>(new Hashtable { { "Participant", this } })
                .Where(requisites => (requisites.EndTime == null || requisites.EndTime > DateTime.Now) && (!creditPaymentRequisitesOnly || requisites.Borrower != null))
                .ToList();
        }

        /// <summary>Whether the participant has requisites in force of the name.</summary>
        public bool CheckRequisiteExistenceByName(string requisiteName)
        {
            return GetPaymentRequisiteList().Any(requisites => requisites.RequisiteName == requisiteName);
        }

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

        /// <summary>The participant's files (not disabled) of the required document types, which go with its applications.</summary>
        public List<ParticipantFile> GetOnlyRequiredDocumentsForLotParticipant()
        {
            return GetRequiredDocumentTypes().SelectMany(GetFilesByName).Cast<ParticipantFile>().ToList();
        }

        public bool HasAllRequiredDocumentsForLotParticipant() { return GetMissedRequiredDocumentTypes(GetOnlyRequiredDocumentsForLotParticipant()).Count == 0; }

        /// <summary>The required document types of which none of the files (not disabled) is.</summary>
        public List<string> GetMissedRequiredDocumentTypes(List<ParticipantFile> currentFiles)
        {
            return GetRequiredDocumentTypes().Where(type => !currentFiles.Any(file => file.Name == type && !file.IsDisable)).ToList();
        }

        /// <summary>A file may be disabled unless it is the last one (not disabled) of a required type.</summary>
        public bool CanDisableFile(ParticipantFile fileToDisable)
        {
            return !IsDocumentTypeRequired(fileToDisable.Name) || GetFilesByName(fileToDisable.Name).Any(file => !ReferenceEquals(file, fileToDisable) && file.ObjectID != fileToDisable.ObjectID);
        }

        public bool IsDocumentTypeRequired(string documentType) { return GetRequiredDocumentTypes().Contains(documentType); }

        // # chosen: the document types (the names a participant's files are kept under) required by
        // the participant's type, after the accreditation documents of 44-FL; a foreign participant
        // gives its registration document in place of the Russian register's extract.
        /// <summary>The document types the participant must keep by its type (a participant of no type is a legal entity).</summary>
        public string[] GetRequiredDocumentTypes()
        {
            var code = ParticipantType == null ? ReductionParticipant.Legal : ParticipantType.Code;
            var identity = "Копия документа, удостоверяющего личность";
            var register = !IsРоссия ? "Документ о государственной регистрации" : code == ReductionParticipant.Entrepreneur ? "Выписка из ЕГРИП" : "Выписка из ЕГРЮЛ";
            return code == ReductionParticipant.Person ? new[] { identity }
                : code == ReductionParticipant.Entrepreneur ? new[] { register, identity }
                : new[] { register, "Учредительные документы", "Документ о полномочиях руководителя", "Решение об одобрении крупной сделки" };
        }

        public string GetMinimalDocumentSetListHelp() { return "Минимальный набор документов: " + string.Join(", ", GetRequiredDocumentTypes()) + "."; }

        /// <summary>The required document types the participant has no file of; empty when none is missed.</summary>
        public string GetMissedDocumentTypeListHelp()
        {
            var missed = GetMissedRequiredDocumentTypes(GetOnlyRequiredDocumentsForLotParticipant());
            return missed.Count == 0 ? string.Empty : "Не приложены документы: " + string.Join(", ", missed) + ".";
        }

        /// <summary>The participant's subdomain; null when it has none.</summary>
        public ParticipantSubdomain GetSubdomain() { return SearchByAttributes<ParticipantSubdomain>(new Hashtable { { "Participant", this } }).FirstOrDefault(); }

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

        /// <summary>The participant's accounts that are not disabled.</summary>
        public List<Account> GetAllEnabledAccounts() { return SearchByAttributes<Account>(new Hashtable { { "Participant", this } }).Where(account => !account.Disable).ToList(); }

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
        /// Whether two or more of the participant's applications were rejected on one of the grounds
        /// (on any, when none is given) by protocols dated in the calendar quarter of the date.
        /// </summary>
        public bool RejectedBySecondPartTwiceInAQuarter(DateTime date, params RejectTypeByLaw[] rejectTypes)
        {
            var quarter = new DateTime(date.Year, (date.Month - 1) / 3 * 3 + 1, 1);
            return SearchByAttributes<LotParticipantRejectByLaw>(new Hashtable { { "LotParticipant.Participant", this } })
                .Where(reject => rejectTypes.Length == 0 || reject.RejectTypeByLaw != null && rejectTypes.Any(type => type != null && type.ID == reject.RejectTypeByLaw.ID))
                .Where(reject =>
                {
                    var protocolDate = reject.ProtocolLotParticipant == null || reject.ProtocolLotParticipant.ReductionProtocol == null ? null : reject.ProtocolLotParticipant.ReductionProtocol.ProtocolDate;
                    return protocolDate >= quarter && protocolDate < quarter.AddMonths(3);
                })
                .Select(reject => reject.LotParticipant.ID).Distinct().Count() >= 2;
        }

        /// <summary>Rejected by second parts (ч.6 ст.69 of 44-FL) twice or more in the quarter of the date.</summary>
        public bool RejectedBySecondPartTwiceOrMoreFL44(DateTime date)
        {
            return RejectedBySecondPartTwiceInAQuarter(date, RejectTypeByLaw.Отклонен_по_пп_1_2_ч_6_ст_69_44_ФЗ, RejectTypeByLaw.Отклонен_по_п_1_ч_6_ст_69_44_ФЗ, RejectTypeByLaw.Отклонен_по_п_2_ч_6_ст_69_44_ФЗ);
        }

        /// <summary>Rejected by second parts (ч.6 ст.41.11 of 94-FL) twice in the quarter of the date.</summary>
        public bool Дважды_отклонен_по_вторым_частям_FL94(DateTime date)
        {
            return RejectedBySecondPartTwiceInAQuarter(date, RejectTypeByLaw.Отклонен_по_пп_1_2_ч_6_ст_41_11, RejectTypeByLaw.Отклонен_по_п_1_ч_6_ст_41_11, RejectTypeByLaw.Отклонен_по_п_2_ч_6_ст_41_11);
        }

        /// <summary>The participant signed the credit agreement: its credit order file carries its signature.</summary>
        public bool Подписано_Соглашение_по_кредитам() { return CreditOrder != null && CreditOrder.Signature != null; }

        /// <summary>The request goes by the code: the code exists and the request may use it (reusable, unused or used by it).</summary>
        public bool Заявка_на_кредит_проходит_по_промокоду(int creditRequestId, string promotionCode, DateTime date, int? creditorganizationId = null) { return CreditPromotionCode.Find(promotionCode, date, creditorganizationId).Any(code => code.IsFreeFor(creditRequestId)); }

        /// <summary>A code of the value valid on the date is stored, of the credit organisation when one is given.</summary>
        public bool Промокод_существует(int creditRequestId, string promotionCode, DateTime date, int? creditorganizationId = null) { return CreditPromotionCode.Find(promotionCode, date, creditorganizationId).Any(); }

        public CreditOrganizationParameters GetCreditParameters() { return GetCreditOrganizationParameters(); }

        /// <summary>The number of the participant's accounts; with onlyEnabled of those not disabled.</summary>
        public int GetAccountCount(bool onlyEnabled) { return SearchByAttributes<Account>(new Hashtable { { "Participant", this } }).Count(account => !onlyEnabled || !account.Disable); }

        /// <summary>
        /// Whether one of the codes is among the participant's goods of interest (the code or one
        /// under it); a participant that chose no goods is interested in all.
        /// </summary>
        public bool CheckInterestGoods(List<string> okdpList)
        {
            var interests = InterestGoods.OfType<ParticipantInterestGood>().Where(good => good.OKDP != null && !string.IsNullOrEmpty(good.OKDP.Kod)).Select(good => good.OKDP.Kod).ToList();
            return interests.Count == 0 || okdpList.Any(code => code != null && interests.Any(code.StartsWith));
        }

        /// <summary>
        /// How many of the procedures fit the participant's interests: their goods, their region and
        /// their price within the participant's range (an interest not chosen lets every procedure in).
        /// </summary>
        public int GetInterestProcedureCount(List<Procedure> procedureList)
        {
            var regions = InterestRegions.OfType<ParticipantInterestRegion>().Where(region => region.Region != null && region.Region.CodeRegionRF != null).Select(region => region.Region.CodeRegionRF).ToList();
            var parameters = InterestParameters;
            return procedureList.Count(procedure =>
                CheckInterestGoods(procedure.Productions.OfType<Production>().Select(production => production.ProductionProper).ToList())
                && (regions.Count == 0 || procedure.KladrCodeRegionRF != null && regions.Any(procedure.KladrCodeRegionRF.StartsWith))
                && (parameters == null || (parameters.ProcedurePriceMin == null || procedure.Price >= parameters.ProcedurePriceMin)
                    && (parameters.ProcedurePriceMax == null || procedure.Price <= parameters.ProcedurePriceMax)));
        }

        /// <summary>The participant is told by a letter of its account's credit limit, or that the limit is closed.</summary>
        public void SendNotificationAboutCreditLimit(Account account)
        {
            Message.Отправить_письмо(this, "Кредитный лимит", account.CloseCreditLimit
                ? string.Format("Кредитный лимит счета {0} закрыт.", account.Number)
                : string.Format("Кредитный лимит счета {0}: {1:n}.", account.Number, account.CreditLimit), true);
        }

        // # chosen: the wording of the participant's consent in its application, by the law (94-FL's
        // for 94-FL, 44-FL's for the others).
        /// <summary>The participant's consent to the terms of the procedure as its application under the law states it.</summary>
        public string GetParticipantRequestAgreement(FederalLaw federalLaw)
        {
            return federalLaw != null && federalLaw.ID == 94
                ? Name + " согласен на поставку товаров (выполнение работ, оказание услуг) на условиях, предусмотренных документацией об открытом аукционе в электронной форме."
                : Name + " согласен поставить товар, выполнить работу, оказать услугу на условиях, предусмотренных документацией о закупке, и не подлежащих изменению по результатам ее проведения.";
        }

        // # chosen: the code of Russia by the countries' classifier (ОКСМ).
        private const string RussiaCountryCode = "643";

        /// <summary>A participant is Russian unless it is a non-resident of another country.</summary>
        public bool IsРоссия { get { return CountryCode == RussiaCountryCode; } }

        /// <summary>The code of the participant's country: its non-resident country's, else Russia's.</summary>
        public string CountryCode { get { return NonResidentCountry != null && !string.IsNullOrEmpty(NonResidentCountry.Code) ? NonResidentCountry.Code : RussiaCountryCode; } }

        /// <summary>Whether the participant's address is in the region (of the Russian Federation) of the customer's.</summary>
        public bool IsFromTheSameRegion(Customer customer)
        {
            var mine = Address == null ? null : Address.KladrCodeRegionRF;
            var theirs = customer == null || customer.Address == null ? null : customer.Address.KladrCodeRegionRF;
            return !string.IsNullOrEmpty(mine) && !string.IsNullOrEmpty(theirs) && mine.Length >= 2 && theirs.Length >= 2 && mine.Substring(0, 2) == theirs.Substring(0, 2);
        }

        /// <summary>
        /// The participant's taxpayer number by its country: the INN of a Russian one, the UNP of a
        /// Belarusian one, the BIN (else IIN) of a Kazakh one, else its identification number.
        /// </summary>
        public string GetParticipantStringIdNumber()
        {
            if (IsРоссия)
                return INN;
            return !string.IsNullOrEmpty(UNP) ? UNP : !string.IsNullOrEmpty(BIN) ? BIN : !string.IsNullOrEmpty(IIN) ? IIN : IdentificationNumber;
        }

        /// <summary>
        /// The print form of the participant's accreditation request: a text of its data with the
        /// signature given, stored and kept as the participant's PrintForm (the caller saves the participant).
        /// </summary>
        public DocumentFile CreateAccreditationPrintForm(byte[] signature)
        {
            var text = new System.Text.StringBuilder();
            text.AppendLine("Заявка на аккредитацию участника");
            text.AppendLine("Наименование: " + (FullName ?? Name));
            text.AppendLine("Сокращенное наименование: " + Name);
            text.AppendLine("ИНН: " + GetParticipantStringIdNumber());
            text.AppendLine("КПП: " + KPP);
            text.AppendLine("ОГРН: " + OGRN);
            text.AppendLine("Адрес: " + (Address == null ? null : Address.FullAddress));
            text.AppendLine("Почтовый адрес: " + (Address == null ? null : Address.FullPostAddress));
            text.AppendLine("Телефон: " + Phone);
            text.AppendLine("E-mail: " + EMail);
            var file = new DocumentFile { FileName = "Заявка на аккредитацию.txt", DocumentName = "Заявка на аккредитацию", Content = System.Text.Encoding.UTF8.GetBytes(text.ToString()), Signature = signature };
            file.Save();
            PrintForm = file;
            return file;
        }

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
