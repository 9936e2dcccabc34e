/*
 * Serializable record naming one requirement that belongs to a ReductionGood, keyed by an integer
 * ID.
 */
using ORM.Engine;
using System;

namespace Order.Common
{
    [Serializable]
    public class GoodsRequirement : BaseObject
    {
        public int ID { get; set; }

        public Order.Common.ReductionGood ReductionGood { get; set; }

        public string Name { get; set; }
    }
}
