using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Уведомление по запросу на разъяснение: о новом запросе (с сообщением), о публикации ответа
    /// (с записью регистратора) или уведомление заданного типа (например, 24022, 32002, 32014).
    /// </summary>
    [Serializable]
    public class RequestDocNotification : BaseObject
    {
        public RequestDocNotification()
        {
        }

        public RequestDocNotification(RequestForClarificationDoc requestDoc, Message message)
            : this(requestDoc)
        {
            Message = message;
        }

        public RequestDocNotification(RequestForClarificationDoc requestDoc, RegistratorHistory registratorHistory)
            : this(requestDoc)
        {
            RegistratorHistory = registratorHistory;
        }

        public RequestDocNotification(RequestForClarificationDoc requestDoc, int notificationType)
            : this(requestDoc)
        {
            NotificationType = notificationType;
        }

        private RequestDocNotification(RequestForClarificationDoc requestDoc)
        {
            RequestForClarificationDoc = requestDoc;
            CreateDate = DateTime.Now;
        }

        public int ID { get; set; }

        public RequestForClarificationDoc RequestForClarificationDoc { get; set; }

        public Message Message { get; set; }

        public RegistratorHistory RegistratorHistory { get; set; }

        /// <summary>
        /// Тип уведомления; 0, если уведомление создано по сообщению или записи регистратора.
        /// </summary>
        public int NotificationType { get; set; }

        public DateTime CreateDate { get; set; }
    }
}
