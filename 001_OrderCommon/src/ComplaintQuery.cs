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

		public void BuildCommand(StringBuilder command, SqlParameterCollection parameters, ref int joinsCounter)
		{
		}

		public void PrebuildOuterQueryPaths(CommandBuilder outerQueryBuilder, ref int joinsCounter)
		{
		}

		public object Run() => null;
		public ComplaintQuery(SerializationInfo info, StreamingContext context) { }

		public void GetObjectData(SerializationInfo info, StreamingContext context) { }
	}
}
