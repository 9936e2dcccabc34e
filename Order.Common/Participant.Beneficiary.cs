using System;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
	public partial class Participant
	{
		/// <summary>
		/// Учредители (участники) участника закупки с долей более 5 процентов: the stored ParticipantBeneficiary
		/// rows of this participant, in the order they were stored.
		/// </summary>
		public List<ParticipantBeneficiary> Beneficiary
		{
			get { return new ChildList(this, typeof(ParticipantBeneficiary), "Participant").Cast<ParticipantBeneficiary>().ToList(); }
		}
	}

	/// <summary>
	/// Учредитель (участник) участника закупки: a person (last and first name given) or a legal entity.
	/// </summary>
	[Serializable]
	public class ParticipantBeneficiary : BaseObject
	{
		public int ID { get; set; }

		public Participant Participant { get; set; }

		public string LastName { get; set; }

		public string FirstName { get; set; }

		public string MiddleName { get; set; }

		public string OrganizationName { get; set; }

		public string Inn { get; set; }

		public string RegistrationNumber { get; set; }

		public string Kpp { get; set; }

		public string Okpo { get; set; }

		/// <summary>Адрес места нахождения</summary>
		public string LocationAddress { get; set; }

		/// <summary>Почтовый индекс</summary>
		public string PostIndex { get; set; }
	}
}
