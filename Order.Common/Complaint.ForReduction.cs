using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
	// What the procedure asks of its complaints: the last one, the execution it belongs to, the participants it lists.
	public partial class Complaint
	{
		/// <summary>Имена колонок таблицы жалоб</summary>
		public static class SQLFields
		{
			public const string ResultDate = "ResultDate";
			public const string ReductionId = "Reduction_ID";
			public const string ExecutionId = "Execution_ID";
			public const string IsTerminationDispute = "IsTerminationDispute";
		}

		/// <summary>Исполнение (решение по жалобе), к которому относится жалоба.</summary>
		public ComplaintExecution Execution { get { return GetValue<ComplaintExecution>("Execution"); } set { SetValue("Execution", value); } }

		/// <summary>Заявки, которых касается жалоба.</summary>
		public List<LotParticipant> LotParticipants { get { return GetValue<List<LotParticipant>>("LotParticipants") ?? SetList(); } }

		private List<LotParticipant> SetList()
		{
			var list = new List<LotParticipant>();
			SetValue("LotParticipants", list);
			return list;
		}

		/// <summary>Жалобы процедуры в порядке их создания.</summary>
		internal static IEnumerable<Complaint> OfReduction(int reductionId)
		{
			return SearchByAttributes<Complaint>(new Hashtable { { "Reduction.ID", reductionId } });
		}

		/// <summary>Последняя поданная на процедуру жалоба; null если жалоб нет.</summary>
		public static Complaint GetLastComplaint(Reduction reduction, PathsCollection returnAttributes)
		{
			return OfReduction(reduction.ObjectID).LastOrDefault();
		}

		/// <summary>Контролирующий орган может отказать в согласовании, когда последняя жалоба процедуры передана органу.</summary>
		public static bool CanDenyAgreementBySupervisoryAuthority(Reduction reduction)
		{
			var last = GetLastComplaint(reduction, null);
			return last != null && last.SupervisoryAuthority != null;
		}

		/// <summary>Добавляет заявку в список заявок жалобы (один раз).</summary>
		public void AddLotParticipant(LotParticipant lotParticipant)
		{
			if (!LotParticipants.Contains(lotParticipant))
				LotParticipants.Add(lotParticipant);
		}

		/// <summary>Сохраняет жалобу и процедуру, к которой она подана.</summary>
		public void SaveAndSynchProcedure()
		{
			Save();
			if (Reduction != null)
				Reduction.Save();
		}
	}
}
