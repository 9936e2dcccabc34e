using System;
using ORM.Engine;

namespace Order.Common
{
    public partial class NotificationObject
    {
        /// <summary>
        /// Представление записи, по которой отправлено уведомление в реестр.
        /// </summary>
        public TgFr TgFr { get; set; }

        /// <summary>
        /// Запись, о которой уведомление (например, запись ФТО).
        /// </summary>
        public object NotifiedObj { get; set; }

        /// <summary>
        /// Запись, к которой относится уведомление.
        /// </summary>
        public ExportEntity Parent { get; set; }

        /// <summary>
        /// Состояние отправки уведомления в реестр.
        /// </summary>
        public SPPRIV.Public.NotificationObjState State { get; set; }

        /// <summary>
        /// Связывает объект с уведомлением под именем роли.
        /// </summary>
        public void Attach(string roleName, object value)
        {
            SetObject(roleName, value);
        }
    }
}
