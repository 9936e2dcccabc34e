/*
 * Serializable command that has OosNotification send the reset notifications for the reduction
 * given by ReductionId, then returns null.
 */
using System;
using ORM.Engine;
using Order.Common.Data.Entities.OSS;

namespace Order.Common.Commands.ComplaintExecution
{
    [Serializable]
    public class SendOOSResetNotificationsCommand : ICommand
    {
        public int ReductionId { get; set; }

        public object Execute()
        {
            OosNotification.SendResetNotifications(ReductionId);

            return null;
        }
    }
}
