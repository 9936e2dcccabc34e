// Stands in for the REST API service's notification contracts: notifications about procedure events
// addressed to users and customers, and the batch that is sent to the notification exchange.
using System;
using System.Collections.Generic;

namespace Rts.Tender.RestApiService.Contracts.Notifications
{
    public enum NotificationDisplayType
    {
        Email
    }

    /// <summary>A user or customer of the platform: its ID and the ID of its type.</summary>
    public class ApiIdentity
    {
        public ApiIdentity(long id, int typeId)
        {
            Id = id;
            TypeId = typeId;
        }

        public long Id { get; }
        public int TypeId { get; }
    }

    public class Notification
    {
        public NotificationDisplayType NotificationDisplayType { get; set; }
        public ApiIdentity UserId { get; set; }
        public ApiIdentity CustomerId { get; set; }
        public object ContextIdentification { get; set; }
    }

    public class Notifications : List<Notification>
    {
    }

    /// <summary>The security sum of a credit offer changed with the procedure's maintenance sum.</summary>
    public class NotificationAboutChangeAmOffer : Notification
    {
        public NotificationAboutChangeAmOffer(long creditRequestId, long creditOfferId, string procedureNumber)
        {
            CreditRequestId = creditRequestId;
            CreditOfferId = creditOfferId;
            ProcedureNumber = procedureNumber;
        }

        public long CreditRequestId { get; }
        public long CreditOfferId { get; }
        public string ProcedureNumber { get; }
        public DateTimeOffset TradeBeginDate { get; set; }
    }
}
