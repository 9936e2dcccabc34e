using System;
using ORM.Engine;

namespace Order.Common
{
    public partial class ComplaintExpiration
    {
        private static PathsCollection _baseAttributesPath;
        private static PathsCollection _categoryBaseAttributesPath;
        private static PathsCollection _categoryBaseLinkedAttributesPath;
        private static int _countAttributes;

        /// <summary>
        /// Пользователь сессии, от имени которого создаются сроки (null outside a session).
        /// </summary>
        private static User User
        {
            get { return GlobalProcessor.CurrentUser; }
        }

        /// <summary>
        /// Состояния участников задачи (the creator's and the offender's), as the expiration was created with them.
        /// </summary>
        public object[] ObjectStates { get; set; }

        /// <summary>Путь к идентификатору срока.</summary>
        public static PropertyPath AtComplaintExpirationID
        {
            get { return new PropertyPath("ID", typeof(int)); }
        }

        /// <summary>Путь к дате следующего срока.</summary>
        public static PropertyPath AtComplaintExpirationExpirationNextDate
        {
            get { return new PropertyPath("ExpirationNextDate", typeof(DateTime)); }
        }

        /// <summary>Путь к признаку наступления срока.</summary>
        public static PropertyPath AtComplaintExpirationIsHappened
        {
            get { return new PropertyPath("IsHappened", typeof(bool)); }
        }

        /// <summary>Путь к комментарию.</summary>
        public static PropertyPath AtComplaintExpirationComment
        {
            get { return new PropertyPath("Comment", typeof(string)); }
        }

        /// <summary>Путь к записи о сроке.</summary>
        public static PropertyPath AtComplaintExpirationExpirationRecord
        {
            get { return new PropertyPath("ExpirationRecord", typeof(ComplaintExpirationRecord)); }
        }
    }
}
