using System;
using System.Collections.Generic;

namespace Order.Common
{
    /// <summary>
    /// Событие разблокировки обеспечения, созданное для заявки: когда, кем, по каким жалобам и для
    /// каких заявок.
    /// </summary>
    public partial class LotParticipantUnblockEvent
    {
        /// <summary>Время создания события</summary>
        public DateTime Created { get; set; }

        /// <summary>Пользователь, от имени которого создано событие</summary>
        public User User { get; set; }

        /// <summary>Постоянное событие (окончательная разблокировка), а не техническое</summary>
        public bool IsPermanent { get; set; }

        /// <summary>Жалобы, по которым создано событие</summary>
        public List<Complaint> Complaints { get; } = new List<Complaint>();

        /// <summary>Заявки, к которым относится событие</summary>
        public List<LotParticipant> LotParticipants { get; } = new List<LotParticipant>();

        /// <summary>
        /// Создать событие разблокировки для заявки по жалобе; событие добавляется к заявке отдельно.
        /// </summary>
        public static LotParticipantUnblockEvent Create(LotParticipant lotParticipant, User user, bool isPermanent, Complaint complaint)
        {
            var unblockEvent = new LotParticipantUnblockEvent
            {
                Created = DateTime.Now,
                User = user,
                IsPermanent = isPermanent
            };
            unblockEvent.LotParticipants.Add(lotParticipant);
            if (complaint != null)
            {
                unblockEvent.Complaints.Add(complaint);
            }
            return unblockEvent;
        }

        /// <summary>Отнести событие к заявке (повторно одна заявка не добавляется)</summary>
        public void AddLotParticipant(LotParticipant lotParticipant)
        {
            if (!LotParticipants.Contains(lotParticipant))
            {
                LotParticipants.Add(lotParticipant);
            }
        }
    }
}
