using System.Collections;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Операции над процедурой и её прошлой версией.
    /// </summary>
    public static class ReductionManager
    {
        /// <summary>
        /// Перенести жалобы и исполнения предписаний с прошлой версии процедуры на текущую.
        /// </summary>
        public static void AdjustComplaintsExecutionsFromPreviousReduction(Reduction reduction, Reduction prevReduction)
        {
            foreach (var complaint in BaseObject.SearchByAttributes<Complaint>(new Hashtable { { "Reduction", prevReduction } }))
            {
                complaint.Reduction = reduction;
                complaint.Save();
            }

            foreach (var execution in BaseObject.SearchByAttributes<ComplaintExecution>(new Hashtable { { "Reduction", prevReduction } }))
            {
                execution.Reduction = reduction;
                execution.Save();
            }
        }
    }
}
