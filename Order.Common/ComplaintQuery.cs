/*
 * Builds a SELECT over the Complaint table that keeps rows matching a reduction, card type and
 * child flag and drops one state. The four values go in as SqlParameters, and their names are
 * inserted into the SQL text. The five fields, including the locking hint, are serialized through
 * GetObjectData and read back by the serialization constructor under the same keys.
 * PrebuildOuterQueryPaths adds nothing.
 */
using System.Runtime.Serialization;
using System.Text;
using ORM.Engine;
using ORM.Engine.Indexes;

using System.Data.SqlTypes;
using System.Data.SqlClient;

using System;
using System.Xml.Serialization;

using Entities;
using Entities.Indexes;

namespace Order.Common 
{
	[Serializable]
	public class ComplaintQuery : IQuery, ISerializable
	{
		///<summary>
		///Query creator
		///</summary>
		public ComplaintQuery(int reductionId, int cardTypeId, bool isChild, int excludedStateId) {
			this._reductionId = reductionId;
			this._cardTypeId = cardTypeId;
			this._isChild = isChild;
			this._excludedStateId = excludedStateId;
		}

		private int _reductionId;
		private int _cardTypeId;
		private bool _isChild;
		private int _excludedStateId;
		/// <summary>
		/// Defaults to NoLock, so reads take no shared locks unless the caller sets a different
		/// hint.
		/// </summary>
		private LockingHint _lockingHint = LockingHint.NoLock;
		public LockingHint LockingHint
		{
			set { _lockingHint = value; }
			get { return _lockingHint; }
		}

		/// <summary>
		/// Жалобы процедуры с этим видом карточки, дочерние или нет, кроме жалоб в исключённом состоянии.
		/// </summary>
		public void BuildCommand(StringBuilder command, SqlParameterCollection parameters, ref int joinsCounter)
		{
			// Each name takes the collection's count before its own Add, so names stay distinct
			// when several queries share one collection. For example, with 3 parameters already
			// present this gives "@ReductionId3", "@CardTypeId4", "@IsChild5" and
			// "@ExcludedStateId6".
			string reduction = "@ReductionId" + parameters.Count;
			parameters.Add(new SqlParameter(reduction, _reductionId));
			string cardType = "@CardTypeId" + parameters.Count;
			parameters.Add(new SqlParameter(cardType, _cardTypeId));
			string isChild = "@IsChild" + parameters.Count;
			parameters.Add(new SqlParameter(isChild, _isChild));
			string excludedState = "@ExcludedStateId" + parameters.Count;
			parameters.Add(new SqlParameter(excludedState, _excludedStateId));
			// Under SQL comparison rules, a row whose StateID is NULL also fails the <> test and
			// is left out.
			command.Append("SELECT c.* FROM [Complaint] c").Append(LockingHintText.Of(_lockingHint))
				.Append(" WHERE c.[ReductionID] = ").Append(reduction)
				.Append(" AND c.[CardTypeID] = ").Append(cardType)
				.Append(" AND c.[IsChild] = ").Append(isChild)
				.Append(" AND c.[StateID] <> ").Append(excludedState);
		}

		public void PrebuildOuterQueryPaths(CommandBuilder outerQueryBuilder, ref int joinsCounter)
		{
		}

		public object Run() => null;
		public ComplaintQuery(SerializationInfo info, StreamingContext context)
		{
			// The keys must match those written in GetObjectData, or GetInt32 and GetBoolean throw
			// for the missing entry.
			_reductionId = info.GetInt32("ReductionId");
			_cardTypeId = info.GetInt32("CardTypeId");
			_isChild = info.GetBoolean("IsChild");
			_excludedStateId = info.GetInt32("ExcludedStateId");
			_lockingHint = (LockingHint)info.GetValue("LockingHint", typeof(LockingHint));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("ReductionId", _reductionId);
			info.AddValue("CardTypeId", _cardTypeId);
			info.AddValue("IsChild", _isChild);
			info.AddValue("ExcludedStateId", _excludedStateId);
			info.AddValue("LockingHint", _lockingHint);
		}
	}
}
