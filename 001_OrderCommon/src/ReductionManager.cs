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
            foreach (var complaint in ObjectStore.All(typeof(Complaint)).Cast<Complaint>().Where(c => c.Reduction == prevReduction).ToList())
            {
                complaint.Reduction = reduction;
                complaint.Save();
            }

            foreach (var execution in ObjectStore.All(typeof(ComplaintExecution)).Cast<ComplaintExecution>().Where(e => e.Reduction == prevReduction).ToList())
            {
                execution.Reduction = reduction;
                execution.Save();
            }
        }
    }
}
