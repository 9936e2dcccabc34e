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
        /// Always null. Any lookup that uses this attribute set must handle a missing collection.
        /// </summary>
        public static PathsCollection AllBaseAttributes { get { return null; } }

        /// <summary>
        /// Setters in this file throw the value away, and getters return fixed values. A value
        /// assigned and then read back is not preserved, except for the two date auto-properties
        /// below.
        /// </summary>
        public Int32 ID { get { return 0; } set {} }

        public String Guid { get { return null; } set {} }

        public String Number { get { return null; } set {} }

        /// <summary>
        /// An auto-property, so unlike its neighbours it keeps the assigned value and is covered by
        /// [Serializable].
        /// </summary>
        public DateTime RegistrationDate { get; set; }

        /// <summary>
        /// Also an auto-property. It stores what is set, and defaults to DateTime.MinValue until
        /// assigned.
        /// </summary>
        public DateTime LastChangeDate { get; set; }

        public ParticipantType ParticipantType { get { return null; } set {} }

        public String Name { get { return null; } set {} }

        public String FullName { get { return null; } set {} }

        public String OGRN { get { return null; } set {} }

        public String INN { get { return null; } set {} }

        public String KPP { get { return null; } set {} }

        public String EMail { get { return null; } set {} }

        /// <summary>
        /// EMailChecked and EMailFaulted both read true, so code that branches on one against the
        /// other always sees both set.
        /// </summary>
        public Boolean EMailChecked { get { return true; } set {} }

        public Boolean EMailFaulted { get { return true; } set {} }

        public String EMail2 { get { return null; } set {} }

        public String Phone { get { return null; } set {} }

        public String Fax { get { return null; } set {} }

        public String IdentificationNumber { get { return null; } set {} }

        public String IdentificationNumber2 { get { return null; } set {} }

        public String Link { get { return null; } set {} }

        public String ContactPerson { get { return null; } set {} }

        public String AdditionalContacts { get { return null; } set {} }

        public String Manager { get { return null; } set {} }

        /// <summary>
        /// Enabled always reads true, and assigning false has no effect.
        /// </summary>
        public Boolean Enabled { get { return true; } set {} }

        public ChildList DigitCertificates { get { return null; } }

        public Address Address { get { return null; } set {} }

        /// <summary>
        /// Always 0 whatever is assigned, so any comparison against this limit sees zero.
        /// </summary>
        public Decimal ContractMaxSum { get { return 0; } set {} }

        public Boolean HaveAcreditationRequest { get { return true; } set {} }

        public TimeZone TimeZone { get { return null; } set {} }

        public ChildList ParticipantFiles { get { return null; } }

        public ChildList ChangesFiles { get { return null; } }

        public ChildList Agreement223 { get { return null; } }

        public Boolean NotResign223Contract { get { return true; } set {} }

        public ChildList PerformedActions { get { return null; } }

        public Account Account { get { return null; } set {} }

        public String PropertyForm { get { return null; } set {} }

        public Boolean SmallBusiness { get { return true; } set {} }

        public String License { get { return null; } set {} }

        /// <summary>
        /// Nullable. It always reads null here, so use HasValue before reading Value.
        /// </summary>
        public DateTime? FoundationDate { get { return null; } set {} }

        /// <summary>
        /// Also always null, so use HasValue before reading the count.
        /// </summary>
        public Int32? EmployeeCount { get { return null; } set {} }

        public String Specialization { get { return null; } set {} }

        public Byte[] Signature { get { return null; } set {} }

        public CommonState QueryState { get { return null; } set {} }

        public ParticipantDigitCertificate QueryParticipant { get { return null; } set {} }

        public ChildList Notifications { get { return null; } }

        public Boolean AllowTransferData { get { return true; } set {} }

        public ProcurementDocuments ProcurementDocuments { get { return null; } set {} }

        /// <summary>
        /// Always 0, so every flag test against this field reads as unset.
        /// </summary>
        public Int32 AccreditationFlags { get { return 0; } set {} }

        public ChildList Accreditations { get { return null; } }

        public ParticipantAccreditation Accreditation94FL { get { return null; } set {} }

        public Boolean IsCreditOrganization { get { return true; } set {} }

        public ParticipantFile CreditOrder { get { return null; } set {} }

        public Boolean Reminder_NoSendLotParticipantQuery { get { return true; } set {} }

        public ChildList Accounts { get { return null; } }

        public ChildList InterestGoods { get { return null; } }

        public ChildList InterestRegions { get { return null; } }

        public Boolean ReceiveDelivery { get { return true; } set {} }

        public Boolean ReceiveInternalExpressDelivery { get { return true; } set {} }

        public Boolean ReceiveEmailExpressDelivery { get { return true; } set {} }

        public ParticipantInterestParameters InterestParameters { get { return null; } set {} }

        public Country NonResidentCountry { get { return null; } set {} }

        public string UNP { get { return null; } set {} }
        
        public string BIN { get { return null; } set {} }

        public string IIN { get { return null; } set {} }

        public Int32? OtcOrganizationId { get { return null; } set {} }

        public DateTime? OtcLastChangeDate { get { return null; } set {} }

        public Int32? FksOrganizationId { get { return null; } set {} }

        public DateTime? FksOrganizationChangeDate { get { return null; } set {} }

        public Okopf OkopfCode { get { return null; } set {} }

        public DocumentFile PrintForm  { get { return null; } set {} }

        public Boolean IsApiAccessEnabled { get { return true; } set {} }

        public ChildList CreditOrganizationParameters { get { return null; } }

        /// <summary>
        /// The static constructor runs once per application domain, before the first use of the
        /// type. It only sets the shared last_update value.
        /// </summary>
        static Participant()
        {
            last_update = new DateTime(2013, 7, 22, 2, 59, 19);
        }
	}
}
