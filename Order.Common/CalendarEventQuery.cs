/*
 * Selects calendar events that are still in progress and whose expiration date is earlier than the
 * local current time. The SQL text goes into the shared command and the values into the shared
 * parameter collection.
 */
using System;
using ORM.Engine;
using System.Text;

namespace Order.Common
{
    [Serializable]
    public class CalendarEventQuery : Query
    {
        /// <summary>
        /// События в работе, срок которых истёк (их статус - просрочено).
        /// </summary>
        public override void BuildCommand(StringBuilder command, System.Data.SqlClient.SqlParameterCollection parameters, ref int joinsCounter)
        {
            // Suffixing each name with the current count keeps it unique in a shared collection;
            // with 3 parameters already present, the names become @CalendarEventStatusId3 and
            // @Now4.
            string status = "@CalendarEventStatusId" + parameters.Count;
            parameters.Add(new System.Data.SqlClient.SqlParameter(status, CalendarEventStatus.InProgressId));
            string now = "@Now" + parameters.Count;
            parameters.Add(new System.Data.SqlClient.SqlParameter(now, DateTime.Now));
            command.Append("SELECT * FROM [CalendarEvent] WHERE [CalendarEventStatusID] = ").Append(status)
                .Append(" AND [ExpirationDate] < ").Append(now);
        }
    }
}
