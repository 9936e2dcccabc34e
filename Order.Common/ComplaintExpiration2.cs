using System;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Сроки устранения нарушений: creation of a deadline on an offender and its update when the task is done.
    /// </summary>
    public static class ComplaintExpiration2
    {
        /// <summary>
        /// Создать срок устранения нарушения: a saved expiration of the type, due on the date, on the offender
        /// (a supervisory authority user) with the states of the task's participants.
        /// </summary>
        public static ComplaintExpiration Create<TState>(TState[] состояния, DateTime requiredEndDate, int type, int нарушительId)
        {
            var expiration = new ComplaintExpiration();
            expiration.ObjectStates = состояния.Cast<object>().ToArray();
            expiration.RequiredEndDate = requiredEndDate;
            expiration.Type = BaseObject.GetPregeneratedObject<ExpirationType>(type);
            expiration.InfractorID = нарушительId;
            expiration.InfractorType = typeof(User).Name;
            expiration.SupervisoryAuthority = BaseObject.LoadObject<User>(нарушительId);
            expiration.Save();
            return expiration;
        }

        /// <summary>
        /// Обновить срок нарушения: the actual end date (now when none is given) and the days overdue past the
        /// required date (0 when in time); the expiration is saved.
        /// </summary>
        public static void Обновить_срок_нарушения(object[] состояния, ComplaintExpiration срок, DateTime? дата_исполнения)
        {
            срок.ObjectStates = состояния;
            срок.RealEndDate = дата_исполнения ?? GlobalProcessor.ServerMoscowDateTimeDirect;
            срок.NumberDaysOverdue = Math.Max(0, (срок.RealEndDate.Date - срок.RequiredEndDate.Date).Days);
            срок.Save();
        }
    }
}
