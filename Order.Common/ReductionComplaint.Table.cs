using System;

namespace Order.Common
{
    public partial class ReductionComplaint
    {
        /// <summary>The table the queries of the class read (the entity type).</summary>
        private static readonly Type TableAttribute = typeof(ReductionComplaint);
    }
}
