using System.Collections;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    // The procedure's customer record for the customer of the current session.
    public partial class ReductionCustomer
    {
        /// <summary>
        /// Запись реестра заказчиков процедуры для текущего заказчика сессии; если его нет в реестре - запись
        /// ближайшего вышестоящего (по Parent) заказчика; null если нет ни той, ни другой.
        /// </summary>
        public static ReductionCustomer GetReductionCustomerForCurrentCustomer(Reduction reduction)
        {
            var records = SearchByAttributes<ReductionCustomer>(new Hashtable { { "Reduction", reduction } })
                .Where(rc => rc.Customer != null)
                .ToList();

            for (var customer = GlobalProcessor.CurrentCustomer; customer != null; customer = customer.Parent == customer ? null : customer.Parent)
            {
                var record = records.FirstOrDefault(rc => rc.Customer.ObjectID == customer.ObjectID);
                if (record != null)
                    return record;
            }

            return null;
        }
    }
}
