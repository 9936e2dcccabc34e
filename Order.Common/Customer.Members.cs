using System;
using ORM.Engine;

namespace Order.Common
{
	// Customer data read by complaints, contracts, procedures and documents: stored attributes of the customer.
	public partial class Customer
	{
		public static Type ThisType => typeof(Customer);

		/// <summary>Путь к ID заказчика.</summary>
		public static PropertyPath AtCustomerID => new PropertyPath("ID");

		/// <summary>Путь к краткому наименованию юридического лица заказчика.</summary>
		public static PropertyPath AtCustomerShortJuridicalPerson => new PropertyPath("ShortJuridicalPerson");

		/// <summary>Краткое наименование юридического лица.</summary>
		public string ShortJuridicalPerson { get { return GetValue<string>("ShortJuridicalPerson"); } set { SetValue("ShortJuridicalPerson", value); } }

		/// <summary>The organizer's name as the protocols print it.</summary>
		public string OrganizerAttributeName { get { return GetValue<string>("OrganizerAttributeName"); } set { SetValue("OrganizerAttributeName", value); } }

		/// <summary>The customer has a money account opened for it.</summary>
		public bool IntroducedMoneyAccount { get { return GetValue<bool>("IntroducedMoneyAccount"); } set { SetValue("IntroducedMoneyAccount", value); } }

		/// <summary>The customer pays with money held on its account (денежные средства).</summary>
		public bool IsUsedDenSred { get { return GetValue<bool>("IsUsedDenSred"); } set { SetValue("IsUsedDenSred", value); } }

		/// <summary>The procedure the customer is read for.</summary>
		public Reduction Reduction { get { return GetValue<Reduction>("Reduction"); } set { SetValue("Reduction", value); } }

		public bool IsEmailChecked => EMailChecked;

		public bool IsEmailFaulted => EMailFaulted;
	}
}
