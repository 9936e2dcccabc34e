using System.Security.Principal;
using ORM.Engine;
using System.Collections.Generic;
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
        /// scope. The constructor ignores both arguments, so Participant stays null for every
        /// instance.
        /// </summary>
        public class CheckRolesMode : IDisposable
        {
            public Participant Participant { get; private set; }

            /// <summary>
            /// Neither argument is stored or checked, so passing null here changes nothing.
            /// </summary>
            public CheckRolesMode(Participant participant, ParticipantDigitCertificate participantDigitCertificate)
            {
            }

            public void Dispose()
            {
            }
        }

        public void AppendExportParticipantInfo(XmlTools builder) {}

        private string GetExportParticipantType() { return null; }

        /// <summary>
        /// Always returns null, so callers must handle a missing current participant.
        /// </summary>
        public static Participant AsParticipant() { return null; }

        /// <summary>
        /// Always returns 0. Treat it as "no id" and don't use it as a real key.
        /// </summary>
        public static Int32 AsParticipantID() { return 0; }

        public static Participant ParticipantReload() { return null; }

        public static Boolean IsParticipant() { return true; }

        /// <summary>
        /// Returns true for any object, including null, so it does not tell participants apart.
        /// </summary>
        public static Boolean IsParticipantEqual(BaseObject obj) { return true; }

        /// <summary>
        /// Returns true for every id, including 0 and negative values.
        /// </summary>
        public static Boolean IsParticipantEqual(Int32 participant_id) { return true; }

        public static ParticipantDigitCertificate AsParticipantDigitCertificate() { return null; }

        public static CertificateInfo CertificateInfo { get { return null; } }

        /// <summary>
        /// Grants every oid, including null or empty strings.
        /// </summary>
        public static Boolean IsInOidRole(String oid) { return true; }

        /// <summary>
        /// Every role check in this group returns true whatever the argument, including a null
        /// participant. The service-mode variants do the same.
        /// </summary>
        public static Boolean Роль_Администратор() { return true; }

        public static Boolean Роль_Администратор(Participant participant) { return true; }

        public static Boolean Роль_Уполномоченный_специалист() { return true; }

        public static Boolean Роль_Уполномоченный_специалист(Participant participant) { return true; }

        public static Boolean Роль_Специалист_с_правом_подписи_контракта() { return true; }

        public static Boolean Роль_Специалист_с_правом_подписи_контракта(Participant participant) { return true; }

        public Boolean Роль_Администратор_serviceMode() { return true; }

        public Boolean Роль_Уполномоченный_специалист_serviceMode() { return true; }

        public Boolean Роль_Специалист_с_правом_подписи_контракта_serviceMode() { return true; }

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
        /// The out parameter is always assigned. When the answer is true, info is null, so callers
        /// must not show it without a null check.
        /// </summary>
        public bool Разрешено_ли_подавать_заявки_на_участие(out string info) { info = null; return true; }

        public bool Разрешено_подавать_заявку_на_кредит(Reduction reduction, out string info) { info = null; return true; }

        /// <summary>
        /// skipTimeCheck has no effect here. The result is true with null info either way.
        /// </summary>
        public bool Разрешено_подавать_заявку_на_кредит(Reduction reduction, bool skipTimeCheck, out string info) { info = null; return true; }

        public bool Разрешено_ли_подать_заявку_на_участие_в_лоте(Reduction reduction, LotParticipant lotParticipant, out string info) { info = null; return true; }

        /// <summary>
        /// Same result as the shorter overload, true with null info, whatever the lot or the flag.
        /// </summary>
        public bool Разрешено_ли_подать_заявку_на_участие_в_лоте(Reduction reduction, LotParticipant lotParticipant, bool skipTimeCheck, out string info) { info = null; return true; }

        public bool Вопрос_a(Reduction reduction, out string info) { info = null; return true; }

        public LotParticipant Получить_текущую_заявку_на_участие(Reduction reduction) { return null; }

        public bool Вопрос_Участник_аккредитован_на_площадке(int platformId) { return true; }

        public void AddNotification(Message message) {}

        public NotificationObject AddNotification(Int32 type, DateTime startDate) { return null; }

        public void AddNotification(RegistratorHistory reg_history) {}

        public void Внести_изменения(bool enableRegistratorHistory) {}

        public void Отправлено_на_рассмотрение() {}
      
        public void Утвержден() {}

        public void Отклонен(string str) {}

        public void Активировать() {}

        public void Отключить(string str) {}
    
        public void Внесены_и_опубликованы_изменения() {}

        public void SendNotificationsAboutCreditRequests(CreditRequest creditRequest) {}

        public void Внесены_изменения() {}

        public void Внесены_изменения_в_аккредитацию() {}

        public void Добавлен_файл() {}

        public ParticipantAction AddAction(string actionType) { return null; }

        public ParticipantAction AddAction(string actionType, Etp etp) { return null; }

        public ParticipantAction AddAction(string actionType, bool direct_save) { return null; }

        public ParticipantAction AddAction(string actionType, string comment, Etp etp) { return null; }

        public ParticipantAction AddAction(string actionType, string comment) { return null; }

        public ParticipantAction AddAction(string actionType, string comment, bool direct_save) { return null; }

        /// <summary>
        /// Full overload. The others differ only in which arguments they pass. Etp defaults to
        /// null, so callers that skip it pass no platform.
        /// </summary>
        public ParticipantAction AddAction(string actionType, string comment, bool direct_save, int depth, Etp etp = null) { return null; }

        public ParticipantAction GetLastAction() { return null; }

        public void Создать_все_счета() {}

        public Account Создать_счет(int platformId) { return null; }

        /// <summary>
        /// Private overload that takes the disabled flag. The public one returns null without
        /// calling it.
        /// </summary>
        private Account Создать_счет(int platformId, bool disabled) { return null; }

        private void Update94FLAccount(Account account) {}

        public Account GetPlatformAccount(Int32 platformId) { return null; }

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

        public static Participant Найти_по_INNKPP(String inn, String kpp) { return null; }

        /// <summary>
        /// bExactKPPMatch does not change the result. Every lookup here returns null, so callers
        /// must handle "not found".
        /// </summary>
        public static Participant Найти_по_INNKPP(String inn, String kpp, bool bExactKPPMatch) { return null; }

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

        public bool CanAccreditate(AccreditationType type) { return true; }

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

        public List<ParticipantAccreditation> GetAllAccreditations() { return null; }

        public ParticipantAccreditation GetAccreditationState(int accreditationType) { return null; }

        public bool CheckAccreditationByDate(int accreditationType, DateTime checkedDate) { return true; }

        public List<Account> GetAllEnabledAccounts() { return null; }

        public ParticipantAccreditation AddOrResetAccreditation(AccreditationType accreditationType, DateTime lastChangeDate) { return null; }

        public void SetAccreditationFlag(AccreditationType Type, bool bSet = true) {}

        /// <summary>
        /// Rejection checks return true for any date. A params call with no reject types gives the
        /// same answer.
        /// </summary>
        public bool RejectedBySecondPartTwiceInAQuarter(DateTime date, params RejectTypeByLaw[] rejectTypes) { return true; }

        public bool RejectedBySecondPartTwiceOrMoreFL44(DateTime date) { return true; }

        public bool Дважды_отклонен_по_вторым_частям_FL94(DateTime date) { return true; }

        public bool Подписано_Соглашение_по_кредитам() { return true; }

        public bool Заявка_на_кредит_проходит_по_промокоду(int creditRequestId, string promotionCode, DateTime date, int? creditorganizationId = null) { return true; }

        public bool Промокод_существует(int creditRequestId, string promotionCode, DateTime date, int? creditorganizationId = null) { return true; }

        public CreditOrganizationParameters GetCreditParameters() { return null; }

        /// <summary>
        /// Returns 0 whether or not onlyEnabled is set.
        /// </summary>
        public int GetAccountCount(bool onlyEnabled) { return 0; }

        public bool CheckInterestGoods(List<string> okdpList) { return true; }

        public int GetInterestProcedureCount(List<Procedure> procedureList) { return 0; }

        public void SendNotificationAboutCreditLimit(Account account) {}

        public string GetParticipantRequestAgreement(FederalLaw federalLaw) { return null; }

        public bool IsРоссия { get { return true; } }

        public string CountryCode { get { return null; } }

        public bool IsFromTheSameRegion(Customer customer) { return true; }

        public string GetParticipantStringIdNumber() { return null; }

        public DocumentFile CreateAccreditationPrintForm(byte[] signature) { return null; }

        public static Criteria GetShowBlockedMoneyCriteria() { return null; }

        public CreditOrganizationParameters GetCreditOrganizationParameters() { return null; }


        /// <summary>
        /// IIdentity member. AuthenticationType is null, and IsAuthenticated below is always true,
        /// so a participant object always counts as authenticated.
        /// </summary>
        public string AuthenticationType { get { return null; } }

        public bool IsAuthenticated { get { return true; } }

        /// <summary>
        /// IPrincipal.Identity returns null, not this object. Code that reads the identity through
        /// the principal gets null.
        /// </summary>
        public IIdentity Identity { get { return null; } }

        /// <summary>
        /// Every role string is granted, including null and empty.
        /// </summary>
        public bool IsInRole(string role) { return true; }
    }
}
