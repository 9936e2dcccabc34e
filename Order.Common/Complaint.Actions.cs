using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    public partial class Complaint
    {
        /// <summary>
        /// Карточки действий по жалобе: the stored actions that refer to this complaint, in the order they were created.
        /// </summary>
        public List<ComplaintAction> ComplaintActions
        {
            get
            {
                return SearchByAttributes<ComplaintAction>(new Hashtable { { "Complaint", this } }).ToList();
            }
        }
    }
}
