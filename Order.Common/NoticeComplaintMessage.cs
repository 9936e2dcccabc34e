using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Сообщение пользователю о жалобе: the notice an operator receives when a complaint action is sent.
    /// </summary>
    [Serializable]
    public class NoticeComplaintMessage : BaseObject
    {
        /// <summary>Получатель.</summary>
        public User User { get; set; }

        /// <summary>Действие по жалобе, о котором сообщение.</summary>
        public ComplaintAction ComplaintAction { get; set; }

        /// <summary>Текст сообщения.</summary>
        public string Text { get; set; }
    }

    /// <summary>
    /// Файл, приложенный к действию по жалобе (ComplaintAction.CommonFiles).
    /// </summary>
    [Serializable]
    public class CommonFile : BaseObject
    {
        /// <summary>Действие по жалобе, к которому приложен файл.</summary>
        public ComplaintAction ComplaintAction { get; set; }
    }
}
