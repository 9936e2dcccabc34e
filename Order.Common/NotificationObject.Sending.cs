using System;
using ORM.Engine;

namespace Order.Common
{
    public partial class NotificationObject
    {
        /// <summary>
        /// Имена атрибутов уведомления для наборов путей.
        /// </summary>
        public const string AtNotificationObjectID = "ID";
        public const string AtNotificationObjectType = "Type";
        public const string AtNotificationObjectStartDate = "StartDate";

        /// <summary>
        /// Время отправки сообщения (UTC); null, пока сообщение не отправлено.
        /// </summary>
        public DateTime? MessageSendDate { get; set; }

        /// <summary>
        /// Время, на которое запланирована отправка (UTC).
        /// </summary>
        public DateTime? ScheduledSendDate { get; set; }

        /// <summary>
        /// XML с содержанием уведомления.
        /// </summary>
        public string NotificationOutlineXml { get; set; }

        /// <summary>
        /// Код вида уведомления.
        /// </summary>
        public string NotificationKindCode { get; set; }

        /// <summary>
        /// Создаёт и сохраняет уведомление заданного типа по заявке на кредит, с сообщением или без.
        /// </summary>
        public static NotificationObject AddNotification(CreditRequest creditRequest, Message message, int type, DateTime startDate)
        {
            NotificationObject notification = new NotificationObject();
            notification.CreditRequest = creditRequest;
            notification.ActionMessage = message;
            notification.Type = type;
            notification.StartDate = startDate;
            notification.CreateDate = DateTime.Now;
            notification.Save();
            return notification;
        }
    }
}
