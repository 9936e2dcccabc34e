using System;

namespace Order.Common
{
    public partial class MessageSendQuery
    {
        /// <summary>Идентификатор (VID) отправляемого сообщения, счётчик попыток которого увеличивается.</summary>
        public int NotificationId { get; set; }
    }
}
