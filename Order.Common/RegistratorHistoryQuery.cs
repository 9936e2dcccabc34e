/*
 * Reads registrator history sorted by OccurDate and then ID, optionally keeping only the rows
 * strictly after a starting point set through the nested Parameters object.
 */
using System;
using System.Text;
using ORM.Engine;

namespace Order.Common
{
	[Serializable]
	public class RegistratorHistoryQuery : Query
	{
		public override void BuildCommand(StringBuilder command, System.Data.SqlClient.SqlParameterCollection parameters, ref int joinsCounter)
		{
			// Записи после начальной (StartOccurDate, StartId) по времени и ID; без параметров - вся история.
			command.Append("SELECT * FROM [RegistratorHistory]");
			if (QueryParameters != null)
			{
				string date = "@StartOccurDate" + parameters.Count;
				parameters.Add(new System.Data.SqlClient.SqlParameter(date, QueryParameters.StartOccurDate));
				string id = "@StartId" + parameters.Count;
				parameters.Add(new System.Data.SqlClient.SqlParameter(id, QueryParameters.StartId));
				// A row with the same date counts only if its ID is larger; for example, start
				// (10:00, 7) keeps (10:00, 8) and (10:05, 1) but drops (10:00, 7) itself.
				command.Append(" WHERE [OccurDate] > ").Append(date)
					.Append(" OR ([OccurDate] = ").Append(date).Append(" AND [ID] > ").Append(id).Append(")");
			}
			// The sort uses the same two columns, in the same order, as the WHERE comparison, so
			// the cutoff lines up with the order in which rows come back.
			command.Append(" ORDER BY [OccurDate], [ID]");
		}

		[Serializable]
		public class Parameters
		{
			public int StartId { get; set; }

			public DateTime StartOccurDate { get; set; }
		}

		public Parameters QueryParameters { get; set; }
	}
}
