using System;
using ORM.Engine;

namespace Order.Common
{
  /// <summary>
  /// Отмена приостановки процедуры по жалобе (квитирование): запись об отмене, связанная с
  /// исполнением жалобы.
  /// </summary>
  [Serializable]
  public class ComplaintCancel : BaseObject
  {
    public int ID { get; set; }

    /// <summary>
    /// Исполнение жалобы, к которому относится отмена.
    /// </summary>
    public ComplaintExecution CompainExecId { get; set; }

    /// <summary>
    /// Дата отправки уведомления об отмене; null, пока уведомление не отправлено.
    /// </summary>
    public DateTime? NotificationSendDate { get; set; }
  }
}
