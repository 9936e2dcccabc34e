using System.Collections.Generic;
using Rts.Tender.RestApiService.Contracts.Notifications;

namespace Order.Common
{
  using RestNotification = Rts.Tender.RestApiService.Contracts.Notifications.Notification;

  /// <summary>Состояние публикации заявки на кредит.</summary>
  public enum CreditRequestPublicationStatus
  {
    NotPublished = 0,
    Published = 1
  }

  // What the procedure reads of a credit request when its maintenance sum changes.
  public partial class CreditRequest
  {
    /// <summary>Состояние публикации заявки на кредит.</summary>
    public CreditRequestPublicationStatus Status
    {
      get { return GetValue<CreditRequestPublicationStatus>("Status"); }
      set { SetValue("Status", value); }
    }

    /// <summary>
    /// Уведомления о фиксации изменения суммы обеспечения: одно письмо участнику заявки; без участника - ни одного.
    /// </summary>
    public List<RestNotification> NotificationFixingMaintenanceChanges()
    {
      var notifications = new List<RestNotification>();
      if (Participant != null)
      {
        notifications.Add(new RestNotification
        {
          NotificationDisplayType = NotificationDisplayType.Email,
          UserId = new ApiIdentity(Participant.ObjectID, 0),
          ContextIdentification = OrderManager.GetCurrentContextIdentity()
        });
      }
      return notifications;
    }
  }
}
