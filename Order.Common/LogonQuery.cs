/*
 * Builds a SQL query over the LogonHistory table for the ORM engine, optionally narrowed to one
 * client host address and ordered newest first. BuildCommand appends text and parameter to the
 * caller's builder and collection; the serialization constructor and GetObjectData carry
 * ClientInfo and LockingHint under matching keys.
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
	public class LogonQuery : IQuery, ISerializable
	{
		public string ClientInfo;


		///<summary>
		///Query creator
		///</summary>
		public LogonQuery() {}

		///<summary>
		///Query creator
		///</summary>
		public LogonQuery(string clientInfo)
		{
			ClientInfo = clientInfo;
		}

		public LockingHint LockingHint { get; set; }

		public virtual void BuildCommand(StringBuilder command, SqlParameterCollection parameters, ref int joinsCounter)
		{
			// История входов, с ClientInfo - входы с этого адреса клиента, последние первыми.
			command.Append("SELECT lh.* FROM [LogonHistory] lh").Append(LockingHintText.Of(LockingHint));
			// A null or empty ClientInfo adds no filter, so every logon row is returned.
			if (!string.IsNullOrEmpty(ClientInfo))
			{
				// The collection's current count suffixes the name, so with two parameters already
				// present it becomes @ClientInfo2 and cannot clash with earlier ones.
				string name = "@ClientInfo" + parameters.Count;
				command.Append(" WHERE lh.[ClientHostAddress] = ").Append(name);
				parameters.Add(new SqlParameter(name, ClientInfo));
			}
			command.Append(" ORDER BY lh.[Date] DESC");
		}

		public void PrebuildOuterQueryPaths(CommandBuilder outerQueryBuilder, ref int joinsCounter)
		{
		}

		protected void PrebuildOuterQueryPaths(ISQLExpression expression, CommandBuilder outerQueryBuilder, ref int joinsCounter)
		{
		}

		object IQuery.Run() => null;
		protected LogonQuery(SerializationInfo info, StreamingContext context)
		{
			ClientInfo = info.GetString("ClientInfo");
			LockingHint = (LockingHint)info.GetValue("LockingHint", typeof(LockingHint));
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("ClientInfo", ClientInfo);
			info.AddValue("LockingHint", LockingHint);
		}
	}
}
