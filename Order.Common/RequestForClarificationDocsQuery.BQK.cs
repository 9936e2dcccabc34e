/*
 * Builds a parameterized SQL SELECT over RequestForClarificationDoc rows for one reduction id and
 * executed flag, appending to a command and parameter collection supplied by the ORM command
 * builder. The locking hint is set through the property before BuildCommand and is written between
 * the table alias and WHERE. The query round-trips through ISerializable under fixed key names.
 */
using System;
using System.Text;
using ORM.Common;
using ORM.Engine;
using System.Data.SqlClient;
using ORM.Engine.Attributes;
using System.Runtime.Serialization;
using System.Dynamic;
using ORM.Engine.ObjectTracking;

namespace Order.Common
{
	[Serializable]
	public class RequestForClarificationDocsQuery : IQuery, ISerializable
	{
		private int _reductionId;
		private bool _isExecuted;
		private LockingHint _lockingHint;
		public RequestForClarificationDocsQuery(int reductionId, bool isExecuted)
		{
			_reductionId = reductionId;
			_isExecuted = isExecuted;
		}
		public LockingHint LockingHint
		{
			get
			{
				return _lockingHint;
			}
			set
			{
				_lockingHint = value;
			}
		}
		public void BuildCommand(StringBuilder command, SqlParameterCollection parameters, ref int joinsCounter)
		{
			// Запросы разъяснений процедуры: исполненные или нет.
			string reduction = "@ReductionId" + parameters.Count;
			// Each name takes the collection's count before its own Add, so with 3 parameters
			// already present the names become @ReductionId3 and @IsExecuted4, keeping them
			// distinct when several queries share one collection.
			parameters.Add(new SqlParameter(reduction, _reductionId));
			string isExecuted = "@IsExecuted" + parameters.Count;
			parameters.Add(new SqlParameter(isExecuted, _isExecuted));
			command.Append("SELECT r.* FROM [RequestForClarificationDoc] r").Append(LockingHintText.Of(_lockingHint))
				.Append(" WHERE r.[ReductionID] = ").Append(reduction)
				.Append(" AND r.[IsExecuted] = ").Append(isExecuted);
		}
		public void PrebuildOuterQueryPaths(CommandBuilder outerQueryBuilder, ref int joinsCounter)
		{
		}
		public object Run()
		{
			return default(object);
		}
		/// <summary>
		/// The keys read here must match those written in GetObjectData, or deserialization throws
		/// on the missing entry.
		/// </summary>
		public RequestForClarificationDocsQuery(SerializationInfo info, StreamingContext context)
		{
			_reductionId = info.GetInt32("ReductionId");
			_isExecuted = info.GetBoolean("IsExecuted");
			_lockingHint = (LockingHint)info.GetValue("LockingHint", typeof(LockingHint));
		}
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("ReductionId", _reductionId);
			info.AddValue("IsExecuted", _isExecuted);
			info.AddValue("LockingHint", _lockingHint);
		}
	}
}
