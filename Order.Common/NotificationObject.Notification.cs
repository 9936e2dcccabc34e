using System;

namespace Order.Common
{
    // A notification object made for a notice that an entity has added: it sends the notice's message.
    public partial class NotificationObject
    {
        public NotificationObject()
        {
        }

        public NotificationObject(Notification notification)
        {
            InitializeBy(notification);
        }

        /// <summary>Takes the notice's message as the message to send, created now and to start now.</summary>
        public void InitializeBy(Notification notification)
        {
            var now = SessionContext.GetTimestamp();
            this.ActionMessage = notification.Message;
            this.CreateDate = now;
            this.StartDate = notification.Message != null && notification.Message.Date != DateTime.MinValue ? notification.Message.Date : now;
        }
    }
}
