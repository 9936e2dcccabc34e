using System;
using System.Collections;
using System.Linq;
using ORM.Engine;

namespace Order.Common.Helpers
{
    /// <summary>
    /// Работа с клиентами: sending the notices (SMS and mail) that are waiting.
    /// </summary>
    public static class ClientHelper
    {
        /// <summary>
        /// Sends the notices that are due: each stored notice not sent yet whose scheduled time (UTC) has come is
        /// executed now (processed into its message and sent).
        /// </summary>
        public static void Note()
        {
            var now = DateTime.UtcNow;
            var due = BaseObject.SearchByAttributes<NotificationObject>(new Hashtable { { "MessageSendDate", null } })
                .Where(n => !(n.ScheduledSendDate > now))
                .ToList();
            foreach (var notification in due)
                NotificationObject.ExecuteNow(notification);
        }
    }
}
