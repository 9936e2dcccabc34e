using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ORM.Engine;

namespace Order.Common.StoredQuery
{
    internal static partial class AdministrationQuery
    {
        /// <summary>
        /// Запрос исходящих сообщений синхронизации с ООС для перегенерации (AdministrationQuery_SynkOocRegeneration):
        /// по типу (ObjectType) и идентификатору (ObjectId) объекта и периоду создания (DateFrom, DateTo);
        /// незаданный параметр выборку не ограничивает.
        /// </summary>
        internal class SynkOocRegeneration : IStoredQuery
        {
            public SqlCommand GetQuery(StoredParams parameters)
            {
                SqlCommand command = new SqlCommand(@"
SELECT s.[ID], s.[ObjectType], s.[ObjectId], s.[MessageType], s.[State], s.[CreateDateTime], s.[LastSendDateTime], s.[Comment]
FROM [SynkOOC] s WITH (NOLOCK)
WHERE s.[IsIncoming] = 0
  AND (@ObjectType IS NULL OR s.[ObjectType] = @ObjectType)
  AND (@ObjectId IS NULL OR s.[ObjectId] = @ObjectId)
  AND (@DateFrom IS NULL OR s.[CreateDateTime] >= @DateFrom)
  AND (@DateTo IS NULL OR s.[CreateDateTime] < @DateTo)
ORDER BY s.[CreateDateTime] DESC, s.[ID] DESC");
                foreach (string name in new[] { "ObjectType", "ObjectId", "DateFrom", "DateTo" })
                {
                    object value;
                    parameters.TryGetValue(name, out value);
                    command.Parameters.AddWithValue("@" + name, value ?? DBNull.Value);
                }
                return command;
            }

            /// <summary>
            /// Перегенерируется текущее состояние объекта, поэтому по каждому объекту остаётся только его
            /// последнее сообщение (первое в порядке запроса).
            /// </summary>
            public void RunServerPostProcessing(ref StoredResponse source, StoredParams parameters)
            {
                DataTable table = source.Response;
                if (table == null)
                    return;
                var seen = new HashSet<string>();
                foreach (DataRow row in table.Rows.Cast<DataRow>().ToList())
                {
                    if (!seen.Add(row[SynkOOC.Path.ObjectType] + "/" + row[SynkOOC.Path.ObjectId]))
                        table.Rows.Remove(row);
                }
            }
        }
    }
}
