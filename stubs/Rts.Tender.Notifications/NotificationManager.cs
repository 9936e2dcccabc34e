// Stands in for the common services' notification manager, which publishes notification batches to the
// message queue exchange: keeps in memory what was sent, per exchange.
using System.Collections.Generic;
using Rts.Tender.RestApiService.Contracts.Notifications;

namespace Rts.Tender.CommonServices.Notifications
{
    public static class GlobalNotificationParameters
    {
        public const string NOTIFICATIONS_MQ_EXCHANGE_NAME = "notifications";
    }

    public class NotificationManager
    {
        private static readonly NotificationManager _instance = new NotificationManager();
        private readonly List<KeyValuePair<string, Notification>> _sent = new List<KeyValuePair<string, Notification>>();

        public static NotificationManager GetNotificationManagerInstanceWithCurrentLogin()
        {
            return _instance;
        }

        /// <summary>Notifications sent so far with their exchange, in the order sent.</summary>
        public IReadOnlyList<KeyValuePair<string, Notification>> Sent { get { lock (_sent) return _sent.ToArray(); } }

        public void AddNotification(string exchangeName, IEnumerable<Notification> notifications)
        {
            lock (_sent)
                foreach (var notification in notifications)
                    _sent.Add(new KeyValuePair<string, Notification>(exchangeName, notification));
        }
    }
}
