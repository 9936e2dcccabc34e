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
            return ObjectStore.All(typeof(ReductionIntegrationReferencing)).Cast<ReductionIntegrationReferencing>()
                .Where(r => r.Reduction != null && r.Reduction.ObjectID == reductionId)
                .Where(r => !withPlatform || r.ReductionIntegrationPlatform != null)
                .OrderBy(r => r.ObjectID)
                .Cast<BaseObject>()
                .ToList();
        }
    }
}
