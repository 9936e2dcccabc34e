using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// A commission member's result on a participant's application as the trading results (ОТК)
	/// record it: admitted (true) or not, the member and the member's role in the lot.
	/// </summary>
	[Serializable]
	public class AbstractOtcParticipant_LotParticipantResult : BaseObject
	{
		/// <summary>The participant whose application the result is on.</summary>
		public Participant Participant { get { return GetValue<Participant>("Participant"); } set { SetValue("Participant", value); } }

		/// <summary>Заявка допущена</summary>
		public bool Result { get { return GetValue<bool>("Result"); } set { SetValue("Result", value); } }

		/// <summary>Член комиссии</summary>
		public CommissionUser ISR_User { get { return GetValue<CommissionUser>("ISR_User"); } set { SetValue("ISR_User", value); } }

		/// <summary>Роль члена комиссии в лоте</summary>
		public LotRole LotRole { get { return GetValue<LotRole>("LotRole"); } set { SetValue("LotRole", value); } }

		/// <summary>The stored results on the applications of the participant with the ID, in stored order.</summary>
		public static List<AbstractOtcParticipant_LotParticipantResult> OfParticipant(int participantId)
		{
			return SearchByAttributes<AbstractOtcParticipant_LotParticipantResult>(new Hashtable { { "Participant.Id", participantId } }).ToList();
		}
	}

	/// <summary>Роль члена комиссии в лоте</summary>
	[Serializable]
	public class LotRole : BaseObject
	{
		public string Name { get { return GetValue<string>("Name"); } set { SetValue("Name", value); } }

		public string GetRoleName()
		{
			return Name;
		}
	}

	/// <summary>Должность сотрудника</summary>
	[Serializable]
	public class o_Sotr_Base : BaseObject
	{
		public int ID { get { return GetValue<int>("ID"); } set { SetValue("ID", value); } }

		public string Name { get { return GetValue<string>("Name"); } set { SetValue("Name", value); } }

		/// <summary>The stored position with the ID; null when there is none.</summary>
		public static o_Sotr_Base FindById(int? id)
		{
			return LoadObject<o_Sotr_Base>("ID", id);
		}
	}

	/// <summary>Personal data of a participant (a person) as the trading results (ОТК) record them.</summary>
	[Serializable]
	public class OtcParticipant_LotPersonal : BaseObject
	{
		/// <summary>ID of the lot participant (application)</summary>
		public int ParticipantId { get { return GetValue<int>("ParticipantId"); } set { SetValue("ParticipantId", value); } }

		public string LastName { get { return GetValue<string>("LastName"); } set { SetValue("LastName", value); } }
		public string FirstName { get { return GetValue<string>("FirstName"); } set { SetValue("FirstName", value); } }
		public string MiddleName { get { return GetValue<string>("MiddleName"); } set { SetValue("MiddleName", value); } }

		/// <summary>The last name with the initials ("Иванов И.И.").</summary>
		public string GetShortFullName()
		{
			return ShortFullName.Of(LastName, FirstName, MiddleName);
		}

		/// <summary>The stored personal data of the participant with the ID; null when there is none.</summary>
		public static OtcParticipant_LotPersonal OfParticipant(int participantId)
		{
			return LoadObject<OtcParticipant_LotPersonal>("ParticipantId", participantId);
		}
	}

	/// <summary>A commission member's vote on an application in the trading results (ОТК), present or absent at the meeting.</summary>
	[Serializable]
	public class OtcParticipantCommission : BaseObject
	{
		public ProtocolLotParticipant ProtocolLotParticipant { get { return GetValue<ProtocolLotParticipant>("ProtocolLotParticipant"); } set { SetValue("ProtocolLotParticipant", value); } }

		/// <summary>The member was at the meeting</summary>
		public bool IsPresent { get { return GetValue<bool>("IsPresent"); } set { SetValue("IsPresent", value); } }

		/// <summary>Не допускать к торгам</summary>
		public bool Do_Not_Accept_For_Trade { get { return GetValue<bool>("Do_Not_Accept_For_Trade"); } set { SetValue("Do_Not_Accept_For_Trade", value); } }

		/// <summary>Заявка допущена</summary>
		public bool Result { get { return GetValue<bool>("Result"); } set { SetValue("Result", value); } }

		/// <summary>ID of the user who entered the vote</summary>
		public int User_Proc { get { return GetValue<int>("User_Proc"); } set { SetValue("User_Proc", value); } }

		/// <summary>Журнал записи: when the vote was entered</summary>
		public RecordJournaling Journaling { get { return new RecordJournaling(this); } }

		/// <summary>The stored votes on the application, present or absent ones, in stored order.</summary>
		public static List<OtcParticipantCommission> Of(ProtocolLotParticipant item, bool present)
		{
			return SearchByAttributes<OtcParticipantCommission>(new Hashtable { { "ProtocolLotParticipant", item }, { "IsPresent", present } }).ToList();
		}
	}

	internal static class ShortFullName
	{
		/// <summary>The last name followed by the initials of the given first and middle names.</summary>
		public static string Of(string lastName, string firstName, string middleName)
		{
			var initials = string.Concat(new[] { firstName, middleName }.Where(n => !string.IsNullOrWhiteSpace(n)).Select(n => n.Trim()[0] + "."));
			return string.Join(" ", new[] { lastName, initials }.Where(p => !string.IsNullOrWhiteSpace(p)));
		}
	}

	public partial class CommissionUser
	{
		/// <summary>ID of the member's position (o_Sotr_Base); null without one.</summary>
		public int? Position { get { return GetValue<int?>("Position"); } set { SetValue("Position", value); } }

		/// <summary>The last name with the initials; the full name when no last name is given.</summary>
		public string GetShortFullName()
		{
			return string.IsNullOrWhiteSpace(LastName) ? GetFullName() : ShortFullName.Of(LastName, FirstName, MiddleName);
		}
	}

	public partial class Participant
	{
		/// <summary>Результаты рассмотрения заявки членами комиссии (ОТК)</summary>
		public List<AbstractOtcParticipant_LotParticipantResult> LotApplicationResult
		{
			get { return AbstractOtcParticipant_LotParticipantResult.OfParticipant(Id); }
		}

		public int OrganizationId { get { return GetValue<int>("OrganizationId"); } set { SetValue("OrganizationId", value); } }

		/// <summary>Заявка прошла квалификацию</summary>
		public bool Qualified { get { return GetValue<bool>("Qualified"); } set { SetValue("Qualified", value); } }

		/// <summary>Победитель лота</summary>
		public bool IsWinner { get { return GetValue<bool>("IsWinner"); } set { SetValue("IsWinner", value); } }
	}

	public partial class ProtocolLotParticipant
	{
		/// <summary>Результаты рассмотрения заявки членами комиссии (ОТК): those of the participant with this ID</summary>
		public List<AbstractOtcParticipant_LotParticipantResult> LotApplicationResult
		{
			get { return AbstractOtcParticipant_LotParticipantResult.OfParticipant(Id); }
		}
	}

	public partial class Lot
	{
		/// <summary>Участники лота: the stored participants whose lot participation is in this lot</summary>
		public List<Participant> LotParticipant
		{
			get { return SearchByAttributes<Participant>(new Hashtable { { "Lot", this } }).ToList(); }
		}

		/// <summary>Снижение общей стоимости услуг, % (the stored entries of this lot)</summary>
		public List<LotLoweringPercent> LoweringServicesTotalCostPercent
		{
			get { return new ChildList(this, typeof(LotLoweringPercent), "Lot").Cast<LotLoweringPercent>().ToList(); }
		}
	}

	/// <summary>A percent by which the total cost of a lot's services was lowered.</summary>
	[Serializable]
	public class LotLoweringPercent : BaseObject
	{
		public Lot Lot { get { return GetValue<Lot>("Lot"); } set { SetValue("Lot", value); } }

		public decimal? Percent { get { return GetValue<decimal?>("Percent"); } set { SetValue("Percent", value); } }
	}
}
