using System;
using ORM.Engine;

namespace Order.Common.Data.Entities.OSS
{
    /// <summary>
    /// Уведомление для ООС: a notice about an auction waiting to be sent to the official registry.
    /// </summary>
    [Serializable]
    public class OosNotification : BaseObject
    {
        /// <summary>Вид уведомления о сбросе протоколов аукциона.</summary>
        public const string ResetKind = "Reset";

        public int ID { get; set; }

        /// <summary>Аукцион.</summary>
        public int ReductionId { get; set; }

        /// <summary>Вид уведомления.</summary>
        public string Kind { get; set; }

        /// <summary>Создано.</summary>
        public DateTime CreateDate { get; set; }

        /// <summary>Отправлено в ООС.</summary>
        public bool IsSent { get; set; }

        /// <summary>
        /// Puts the notice that the auction's protocols were reset (by a complaint execution) into the queue for the registry.
        /// </summary>
        public static OosNotification SendResetNotifications(int reductionId)
        {
            var notification = new OosNotification
            {
                ReductionId = reductionId,
                Kind = ResetKind,
                CreateDate = DateTime.Now
            };
            notification.Save();
            return notification;
        }
    }
}
