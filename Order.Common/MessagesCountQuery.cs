using System;
using System.Text;
using System.Data.SqlClient;
using System.Runtime.Serialization;

using ORM.Engine;
using Rts.BussinesLogic;

namespace Order.Common
{
	/// <summary>
	/// Класс запроса количества сообщений судьи/участника
	/// </summary>
	[Serializable]
	public class MessagesCountQuery : IQuery, ISerializable
	{
		/// <summary>
		/// Создается экземпляр класса
		/// </summary>
		public MessagesCountQuery(bool isSend, bool isSystem, bool isRead)
		{
			this._isSend = isSend;
			this._isSystem = isSystem;
			this._isRead = isRead;
		}

		#region Implementation of IQuery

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
			// Only the text is built here and no parameters are added, so any caller that runs
			// this SQL must bind @UserId itself, as Run does.
			command.Append("SELECT COUNT(*) AS FC FROM [MessageTargets] mt INNER JOIN [Messages] m ON (m.[id] = mt.[id]) WHERE ");
			// isSend picks the sender column (fromUser); otherwise the user is matched as
			// recipient (toUser).
			if (this._isSend)
				command.Append("mt.[fromUser] = @UserId ");
			else
				command.Append("mt.[toUser] = @UserId ");
			// A NULL System column is read as 'False', so with isSystem false, rows whose flag was
			// never set are counted too.
			command.Append("AND IsNull(mt.[System], 'False') = "); command.Append(this._isSystem ? "'True' " : "'False' ");
			// Read state comes only from dtRead: read means a timestamp is present, unread means
			// it is NULL.
			if (this._isRead)
				command.Append("AND mt.[dtRead] IS NOT NULL ");
			else
				command.Append("AND mt.[dtRead] IS NULL ");
		}

		public void PrebuildOuterQueryPaths(CommandBuilder outerQueryBuilder, ref int joinsCounter)
		{
		}

		/// <summary>
		/// Число сообщений текущего пользователя (@UserId) по условиям запроса.
		/// </summary>
		public object Run()
		{
			var text = new StringBuilder();
			int joinsCounter = 0;
			using (SqlConnection connection = WebCommonFunction.GetOpenDBConnection())
			using (SqlCommand command = connection.CreateCommand())
			{
				BuildCommand(text, command.Parameters, ref joinsCounter);
				command.CommandText = text.ToString();
				// @UserId is bound after BuildCommand because the builder adds no parameters; it
				// is always the current user's ID.
				command.Parameters.AddWithValue("@UserId", GlobalProcessor.CurrentUser.ID);
				// COUNT(*) returns one row, so ExecuteScalar gives the count, returned as a boxed
				// int.
				return Convert.ToInt32(command.ExecuteScalar());
			}
		}
		#endregion

		#region Implementation of ISerializable

		public MessagesCountQuery(SerializationInfo info, StreamingContext context)
		{
			// These keys must match the names written in GetObjectData, or deserialization fails.
			this._isSend = info.GetBoolean("IsSend");
			this._isSystem = info.GetBoolean("IsSystem");
			this._isRead = info.GetBoolean("IsRead");
			this._lockingHint = (LockingHint)info.GetValue("LockingHint", typeof(LockingHint));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("IsSend", this._isSend);
			info.AddValue("IsSystem", this._isSystem);
			info.AddValue("IsRead", this._isRead);
			info.AddValue("LockingHint", this._lockingHint);
		}
		#endregion
		#region Fields

		private bool _isSend = false;
		private bool _isSystem = false;
		private bool _isRead = false;
		private LockingHint _lockingHint;


		#endregion
	}
}
