/*
 * Declares the stored attributes of Participant. Almost every property reads and writes a named
 * value through the base object's Get and Set, keyed by a string equal to the property name, and
 * each list-valued one returns the child list of its key. The key string is what is looked up, so
 * it must match the stored attribute. RegistrationDate and LastChangeDate are plain
 * auto-properties held in the object instead. The methods of the other partial part read and
 * change these values: the life-cycle steps set QueryState, Enabled and HaveAcreditationRequest,
 * and the caller then saves the participant.
 */
using System;
using ORM.Engine;
using System.Security.Principal;
using Order.Common;

namespace Order.Common
{
	/// <summary>
	/// Определение структуры объекта Participant
	/// </summary>
	public partial class Participant
	{
        /// <summary>
        /// Returns null, as do the other attribute-set properties of the class.
        /// </summary>
        public static PathsCollection AllBaseAttributes { get { return null; } }

        /// <summary>
        /// An ID of 0 counts as not stored: IsSame compares IDs only when they are nonzero, and
        /// AsParticipantID returns 0 when the session has no participant.
        /// </summary>
        public Int32 ID { get { return Get<Int32>("ID"); } set { Set("ID", value); } }

        /// <summary>
        /// Also serves as the e-mail confirmation code: SendMessage_ForEmailChecked makes a new one
        /// when it is empty and puts it in the letter.
        /// </summary>
        public String Guid { get { return Get<String>("Guid"); } set { Set("Guid", value); } }

        /// <summary>
        /// GenerateNumber writes the year, a dash, then a number. For example, with 5 and 16 stored
        /// under the registration year, the next is that year followed by -17. Suffixes that do not
        /// parse as integers count as 0.
        /// </summary>
        public String Number { get { return Get<String>("Number"); } set { Set("Number", value); } }

        /// <summary>
        /// An auto-property: it keeps the assigned value in the object itself and is covered by
        /// [Serializable].
        /// </summary>
        public DateTime RegistrationDate { get; set; }

        /// <summary>
        /// Stamped with the current time by the life-cycle steps and by
        /// UpdateAllowTransferDataValue; like RegistrationDate, it does not go through Set.
        /// </summary>
        public DateTime LastChangeDate { get; set; }

        /// <summary>
        /// May be null; the export type and the required document types then treat the participant
        /// as a legal entity.
        /// </summary>
        public ParticipantType ParticipantType { get { return Get<ParticipantType>("ParticipantType"); } set { Set("ParticipantType", value); } }

        public String Name { get { return Get<String>("Name"); } set { Set("Name", value); } }

        public String FullName { get { return Get<String>("FullName"); } set { Set("FullName", value); } }

        public String OGRN { get { return Get<String>("OGRN"); } set { Set("OGRN", value); } }

        /// <summary>
        /// Lookups by INN and KPP, and the uniqueness check, compare both strings exactly.
        /// </summary>
        public String INN { get { return Get<String>("INN"); } set { Set("INN", value); } }

        public String KPP { get { return Get<String>("KPP"); } set { Set("KPP", value); } }

        public String EMail { get { return Get<String>("EMail"); } set { Set("EMail", value); } }

        /// <summary>
        /// EMailCheckedIsNull reads this key as Boolean? to tell an address never checked from a
        /// false value.
        /// </summary>
        public Boolean EMailChecked { get { return Get<Boolean>("EMailChecked"); } set { Set("EMailChecked", value); } }

        public Boolean EMailFaulted { get { return Get<Boolean>("EMailFaulted"); } set { Set("EMailFaulted", value); } }

        public String EMail2 { get { return Get<String>("EMail2"); } set { Set("EMail2", value); } }

        public String Phone { get { return Get<String>("Phone"); } set { Set("Phone", value); } }

        public String Fax { get { return Get<String>("Fax"); } set { Set("Fax", value); } }

        public String IdentificationNumber { get { return Get<String>("IdentificationNumber"); } set { Set("IdentificationNumber", value); } }

        public String IdentificationNumber2 { get { return Get<String>("IdentificationNumber2"); } set { Set("IdentificationNumber2", value); } }

        public String Link { get { return Get<String>("Link"); } set { Set("Link", value); } }

        public String ContactPerson { get { return Get<String>("ContactPerson"); } set { Set("ContactPerson", value); } }

        public String AdditionalContacts { get { return Get<String>("AdditionalContacts"); } set { Set("AdditionalContacts", value); } }

        public String Manager { get { return Get<String>("Manager"); } set { Set("Manager", value); } }

        /// <summary>
        /// Must be true for the participant to apply; Утвержден and Активировать set it, and
        /// Отключить clears it.
        /// </summary>
        public Boolean Enabled { get { return Get<Boolean>("Enabled"); } set { Set("Enabled", value); } }

        public ChildList DigitCertificates { get { return GetChildList("DigitCertificates"); } }

        public Address Address { get { return Get<Address>("Address"); } set { Set("Address", value); } }

        public Decimal ContractMaxSum { get { return Get<Decimal>("ContractMaxSum"); } set { Set("ContractMaxSum", value); } }

        /// <summary>
        /// True while a request waits for the operator: set on sending, cleared on approval or
        /// rejection.
        /// </summary>
        public Boolean HaveAcreditationRequest { get { return Get<Boolean>("HaveAcreditationRequest"); } set { Set("HaveAcreditationRequest", value); } }

        public TimeZone TimeZone { get { return Get<TimeZone>("TimeZone"); } set { Set("TimeZone", value); } }

        /// <summary>
        /// Disabled files stay in this list; GetFilesByName filters them out by document type.
        /// </summary>
        public ChildList ParticipantFiles { get { return GetChildList("ParticipantFiles"); } }

        public ChildList ChangesFiles { get { return GetChildList("ChangesFiles"); } }

        public ChildList Agreement223 { get { return GetChildList("Agreement223"); } }

        public Boolean NotResign223Contract { get { return Get<Boolean>("NotResign223Contract"); } set { Set("NotResign223Contract", value); } }

        /// <summary>
        /// AddAction appends here unless direct_save is set, so those actions are stored only when
        /// the participant is saved.
        /// </summary>
        public ChildList PerformedActions { get { return GetChildList("PerformedActions"); } }

        public Account Account { get { return Get<Account>("Account"); } set { Set("Account", value); } }

        public String PropertyForm { get { return Get<String>("PropertyForm"); } set { Set("PropertyForm", value); } }

        public Boolean SmallBusiness { get { return Get<Boolean>("SmallBusiness"); } set { Set("SmallBusiness", value); } }

        public String License { get { return Get<String>("License"); } set { Set("License", value); } }

        /// <summary>
        /// Nullable: use HasValue before reading Value.
        /// </summary>
        public DateTime? FoundationDate { get { return Get<DateTime?>("FoundationDate"); } set { Set("FoundationDate", value); } }

        /// <summary>
        /// Nullable: use HasValue before reading the count.
        /// </summary>
        public Int32? EmployeeCount { get { return Get<Int32?>("EmployeeCount"); } set { Set("EmployeeCount", value); } }

        public String Specialization { get { return Get<String>("Specialization"); } set { Set("Specialization", value); } }

        public Byte[] Signature { get { return Get<Byte[]>("Signature"); } set { Set("Signature", value); } }

        /// <summary>
        /// Compared by ID, not by reference, with CommonState.Утвержден to decide whether the
        /// participant is accredited.
        /// </summary>
        public CommonState QueryState { get { return Get<CommonState>("QueryState"); } set { Set("QueryState", value); } }

        public ParticipantDigitCertificate QueryParticipant { get { return Get<ParticipantDigitCertificate>("QueryParticipant"); } set { Set("QueryParticipant", value); } }

        /// <summary>
        /// AddNotification by type keeps at most one notification of each type here and returns the
        /// existing one.
        /// </summary>
        public ChildList Notifications { get { return GetChildList("Notifications"); } }

        public Boolean AllowTransferData { get { return Get<Boolean>("AllowTransferData"); } set { Set("AllowTransferData", value); } }

        public ProcurementDocuments ProcurementDocuments { get { return Get<ProcurementDocuments>("ProcurementDocuments"); } set { Set("ProcurementDocuments", value); } }

        /// <summary>
        /// One bit per accreditation type, at the type's place among all stored types ordered by
        /// ID. For example, with types of IDs 3, 7 and 9, ID 7 is bit 1, value 2.
        /// </summary>
        public Int32 AccreditationFlags { get { return Get<Int32>("AccreditationFlags"); } set { Set("AccreditationFlags", value); } }

        /// <summary>
        /// The entry of a type with the highest ID decides whether a new request may be made and
        /// whether the accreditation is in force on a date.
        /// </summary>
        public ChildList Accreditations { get { return GetChildList("Accreditations"); } }

        /// <summary>
        /// IsAccreditatedOn94FL does not read this property: it checks the latest Госзаказ entry of
        /// Accreditations.
        /// </summary>
        public ParticipantAccreditation Accreditation94FL { get { return Get<ParticipantAccreditation>("Accreditation94FL"); } set { Set("Accreditation94FL", value); } }

        public Boolean IsCreditOrganization { get { return Get<Boolean>("IsCreditOrganization"); } set { Set("IsCreditOrganization", value); } }

        /// <summary>
        /// The credit agreement counts as signed once this file carries a signature.
        /// </summary>
        public ParticipantFile CreditOrder { get { return Get<ParticipantFile>("CreditOrder"); } set { Set("CreditOrder", value); } }

        public Boolean Reminder_NoSendLotParticipantQuery { get { return Get<Boolean>("Reminder_NoSendLotParticipantQuery"); } set { Set("Reminder_NoSendLotParticipantQuery", value); } }

        public ChildList Accounts { get { return GetChildList("Accounts"); } }

        /// <summary>
        /// An empty goods or region list, or null parameters or bounds, lets every procedure in;
        /// goods and region codes match by prefix.
        /// </summary>
        public ChildList InterestGoods { get { return GetChildList("InterestGoods"); } }

        public ChildList InterestRegions { get { return GetChildList("InterestRegions"); } }

        public Boolean ReceiveDelivery { get { return Get<Boolean>("ReceiveDelivery"); } set { Set("ReceiveDelivery", value); } }

        public Boolean ReceiveInternalExpressDelivery { get { return Get<Boolean>("ReceiveInternalExpressDelivery"); } set { Set("ReceiveInternalExpressDelivery", value); } }

        public Boolean ReceiveEmailExpressDelivery { get { return Get<Boolean>("ReceiveEmailExpressDelivery"); } set { Set("ReceiveEmailExpressDelivery", value); } }

        public ParticipantInterestParameters InterestParameters { get { return Get<ParticipantInterestParameters>("InterestParameters"); } set { Set("InterestParameters", value); } }

        /// <summary>
        /// Null, or an empty code, makes the participant Russian (code 643). Otherwise the export
        /// writes its identification number and country in place of INN, KPP and OGRN.
        /// </summary>
        public Country NonResidentCountry { get { return Get<Country>("NonResidentCountry"); } set { Set("NonResidentCountry", value); } }

        /// <summary>
        /// For a non-Russian participant the id number is the first non-empty of UNP, BIN and IIN,
        /// then IdentificationNumber.
        /// </summary>
        public string UNP { get { return Get<string>("UNP"); } set { Set("UNP", value); } }
        
        public string BIN { get { return Get<string>("BIN"); } set { Set("BIN", value); } }

        public string IIN { get { return Get<string>("IIN"); } set { Set("IIN", value); } }

        public Int32? OtcOrganizationId { get { return Get<Int32?>("OtcOrganizationId"); } set { Set("OtcOrganizationId", value); } }

        public DateTime? OtcLastChangeDate { get { return Get<DateTime?>("OtcLastChangeDate"); } set { Set("OtcLastChangeDate", value); } }

        public Int32? FksOrganizationId { get { return Get<Int32?>("FksOrganizationId"); } set { Set("FksOrganizationId", value); } }

        public DateTime? FksOrganizationChangeDate { get { return Get<DateTime?>("FksOrganizationChangeDate"); } set { Set("FksOrganizationChangeDate", value); } }

        public Okopf OkopfCode { get { return Get<Okopf>("OkopfCode"); } set { Set("OkopfCode", value); } }

        /// <summary>
        /// Set by CreateAccreditationPrintForm once the file is stored; the participant itself
        /// still has to be saved.
        /// </summary>
        public DocumentFile PrintForm  { get { return Get<DocumentFile>("PrintForm"); } set { Set("PrintForm", value); } }

        public Boolean IsApiAccessEnabled { get { return Get<Boolean>("IsApiAccessEnabled"); } set { Set("IsApiAccessEnabled", value); } }

        /// <summary>
        /// GetCreditOrganizationParameters takes the last entry of this list.
        /// </summary>
        public ChildList CreditOrganizationParameters { get { return GetChildList("CreditOrganizationParameters"); } }

        static Participant()
        {
            // Runs once, before the class is first used, so the shared last_update value is set
            // before any instance exists.
            last_update = new DateTime(2013, 7, 22, 2, 59, 19);
        }
	}
}
