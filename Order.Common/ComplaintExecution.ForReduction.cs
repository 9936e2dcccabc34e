using System;
using System.Collections;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
	// The procedure's queries on its complaint executions.
	public partial class ComplaintExecution
	{
		/// <summary>Имена колонок таблицы исполнений жалоб</summary>
		public static class SQL
		{
			public static class Fields
			{
				public const string CloseTime = "CloseTime";
				public const string DateTimePlaced = "DateTimePlaced";
				public const string DecisionDate = "DecisionDate";
				public const string MinBeginDate = "MinBeginDate";
			}
		}

		/// <summary>Последнее (по дате создания) исполнение жалобы по процедуре; null если их нет.</summary>
		public static BaseObject GetLastComplaintExecutionByReductionId(int reductionId)
		{
			return SearchByAttributes<ComplaintExecution>(new Hashtable { { "Reduction.ID", reductionId } })
				.OrderBy(e => e.CreateDate)
				.LastOrDefault();
		}

		/// <summary>
		/// Исполнение последней жалобы процедуры, поданной по заявке с данным номером и имеющей исполнение;
		/// null если такой жалобы нет.
		/// </summary>
		public static BaseObject GetLastComplaintExecutionByLotParticipantNumber(string lotParticipantNumber, int reductionId, PathsCollection returnAttributes)
		{
			return Complaint.OfReduction(reductionId)
				.Where(c => c.Execution != null && c.LotParticipant != null
					&& Convert.ToString(c.LotParticipant.ApplicationNumber) == lotParticipantNumber)
				.Select(c => c.Execution)
				.LastOrDefault();
		}

		/// <summary>
		/// Наименьшая дата протокола с учётом последнего исполнения жалобы по процедуре: дата решения, если она
		/// позже minBeginDate (или minBeginDate не задана), иначе minBeginDate.
		/// </summary>
		public static DateTime? GetMinDateTimeForProtocol(int reductionId, DateTime? minBeginDate)
		{
			var last = GetLastComplaintExecutionByReductionId(reductionId) as ComplaintExecution;
			if (last == null || last.DecisionDate == null)
				return minBeginDate;
			return minBeginDate == null || last.DecisionDate > minBeginDate ? last.DecisionDate : minBeginDate;
		}
	}
}
