using System;
using ORM.Engine;

namespace Order.Common
{
	// Participant data read by the documents, accounts, credit requests and complaints: stored
	// attributes of the participant.
	public partial class Participant
	{
		/// <summary>Путь к ID участника.</summary>
		public static PropertyPath AtParticipantID => new PropertyPath("ID");

		/// <summary>Путь к краткому наименованию участника.</summary>
		public static PropertyPath AtParticipantShortName => new PropertyPath("ShortName");

		public string OrganizationINN { get { return GetValue<string>("OrganizationINN"); } set { SetValue("OrganizationINN", value); } }

		public string OrganizationKPP { get { return GetValue<string>("OrganizationKPP"); } set { SetValue("OrganizationKPP", value); } }

		public string OrganizationOGRN { get { return GetValue<string>("OrganizationOGRN"); } set { SetValue("OrganizationOGRN", value); } }

		public string OrganizationOKPO { get { return GetValue<string>("OrganizationOKPO"); } set { SetValue("OrganizationOKPO", value); } }

		/// <summary>The participant's code in the former system (operator accounts carry fixed codes).</summary>
		public string OldID { get { return GetValue<string>("OldID"); } set { SetValue("OldID", value); } }

		public string ShortName { get { return GetValue<string>("ShortName"); } set { SetValue("ShortName", value); } }

		/// <summary>Фамилия (для физического лица).</summary>
		public string Surname { get { return GetValue<string>("Surname"); } set { SetValue("Surname", value); } }

		/// <summary>Отчество (для физического лица).</summary>
		public string Second { get { return GetValue<string>("Second"); } set { SetValue("Second", value); } }

		public string Login { get { return GetValue<string>("Login"); } set { SetValue("Login", value); } }

		/// <summary>Физическое лицо.</summary>
		public bool IsFiz { get { return GetValue<bool>("IsFiz"); } set { SetValue("IsFiz", value); } }

		/// <summary>The participant is a company (CompanyUser), not a sole trader (IPUser).</summary>
		public bool IsVendor { get { return GetValue<bool>("IsVendor"); } set { SetValue("IsVendor", value); } }

		public ParticipantCompanyUser CompanyUser { get { return GetValue<ParticipantCompanyUser>("CompanyUser"); } set { SetValue("CompanyUser", value); } }

		public ParticipantIPUser IPUser { get { return GetValue<ParticipantIPUser>("IPUser"); } set { SetValue("IPUser", value); } }

		/// <summary>The participant's credit rule level; 0 is the base level.</summary>
		public int RuleLevel { get { return GetValue<int>("RuleLevel"); } set { SetValue("RuleLevel", value); } }

		/// <summary>The participant's name as written in the registration log.</summary>
		public string SolidContain { get { return GetValue<string>("SolidContain"); } set { SetValue("SolidContain", value); } }

		public string ApplicationNumber { get { return GetValue<string>("ApplicationNumber"); } set { SetValue("ApplicationNumber", value); } }

		public decimal? Price { get { return GetValue<decimal?>("Price"); } set { SetValue("Price", value); } }

		public decimal? PriceWithPreference { get { return GetValue<decimal?>("PriceWithPreference"); } set { SetValue("PriceWithPreference", value); } }

		public DateTime? CreationDate { get { return GetValue<DateTime?>("CreationDate"); } set { SetValue("CreationDate", value); } }

		public bool IsEmailChecked => EMailChecked;

		public bool IsEmailFaulted => EMailFaulted;

		/// <summary>The stored participant of this ID (this object when it is not stored).</summary>
		public Participant EnsureIsLoaded()
		{
			return LoadObject<Participant>(ObjectID) ?? this;
		}
	}

	/// <summary>Data of a participant that is a company.</summary>
	[Serializable]
	public class ParticipantCompanyUser
	{
		/// <summary>Краткое наименование.</summary>
		public string ENTURUL { get; set; }
		public string OrgName { get; set; }
		public string ShortName { get; set; }
		public string FullName { get; set; }
		/// <summary>Юридический адрес.</summary>
		public string YERLINE { get; set; }
		/// <summary>Почтовый адрес.</summary>
		public string REALLINE { get; set; }
		public string INN { get; set; }
		public string KPP { get; set; }
		public string TEL { get; set; }
		public string E_MAIL { get; set; }
	}

	/// <summary>Data of a participant that is a sole trader.</summary>
	[Serializable]
	public class ParticipantIPUser
	{
		public string ShortName { get; set; }
		public string FullName { get; set; }
		public string ADDRESS { get; set; }
		public string INN { get; set; }
		public string KPP { get; set; }
		public string PnoneFax { get; set; }
		public string EMail { get; set; }
	}
}
