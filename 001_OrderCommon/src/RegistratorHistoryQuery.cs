using System;
using System.Text;
using ORM.Engine;

namespace Order.Common
{
	[Serializable]
	public class RegistratorHistoryQuery : Query
	{
		/// <summary>
		/// Parameters is also marked Serializable, because serializing this query serializes the
		/// QueryParameters it holds.
		/// </summary>
		public override void BuildCommand(StringBuilder command, System.Data.SqlClient.SqlParameterCollection parameters, ref int joinsCounter)
		{
		}

		[Serializable]
		public class Parameters
		{
			/// <summary>
			/// Together with StartOccurDate, this marks the record where reading the history
			/// begins.
			/// </summary>
			public int StartId { get; set; }

			public DateTime StartOccurDate { get; set; }
		}

		public Parameters QueryParameters { get; set; }
	}
}
