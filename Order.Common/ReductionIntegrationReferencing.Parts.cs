using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    public partial class ReductionIntegrationReferencing
    {
        /// <summary>
        /// Процедура, к которой относится переход
        /// </summary>
        public Reduction Reduction { get; set; }

        /// <summary>
        /// Переходы процедуры в порядке идентификаторов; withPlatform - только с заданной площадкой.
        /// </summary>
        public static List<BaseObject> GetReductionIntegrationsReferencings(int reductionId, bool withPlatform)
        {
            return SearchByAttributes<ReductionIntegrationReferencing>(new Hashtable { { "Reduction.ID", reductionId } })
                .Where(r => !withPlatform || r.ReductionIntegrationPlatform != null)
                .OrderBy(r => r.ObjectID)
                .Cast<BaseObject>()
                .ToList();
        }
    }
}
