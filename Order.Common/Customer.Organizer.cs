using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    // The customer as the organizer of purchases: its action history and the clarification requests
    // addressed to it.
    public partial class Customer
    {
        /// <summary>Записи истории действий, сделанные для этого организатора.</summary>
        public IEnumerable<OrganizatorHistory> RegistratorHistories
        {
            get
            {
                return SearchByAttributes<OrganizatorHistory>(new Hashtable { { "Organizer", this } }).ToList();
            }
        }

        /// <summary>Запросы на разъяснения по закупкам организатора.</summary>
        public ClarificationRequests RequestForClarificationDocs
        {
            get { return new ClarificationRequests(this); }
        }
    }

    /// <summary>
    /// Запросы на разъяснения по закупкам организатора.
    /// </summary>
    public class ClarificationRequests
    {
        private readonly Customer _organizer;

        public ClarificationRequests(Customer organizer)
        {
            _organizer = organizer;
        }

        /// <summary>Запросы, лот которых относится к закупке организатора.</summary>
        public List<RequestForClarificationDoc> Items
        {
            get
            {
                return BaseObject.SearchByAttributes<RequestForClarificationDoc>(new Hashtable { { "Participant.Lot.Purchase.Organizer", _organizer } })
                    .ToList();
            }
        }

        /// <summary>Публикует новые запросы (состояние New): они получают состояние "Размещено" и сохраняются.</summary>
        public void Publish()
        {
            var newState = CommonState.New;
            if (newState == null)
                return;
            var placed = CommonState.ByName(CommonState.PLACED_STATE);
            foreach (var request in Items.Where(r => r.State == newState))
            {
                request.State = placed;
                request.Save();
            }
        }
    }
}
