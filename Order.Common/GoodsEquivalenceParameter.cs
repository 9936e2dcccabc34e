/*
 * Serializable record of one named parameter tied to a ReductionGood, with its type and value both
 * kept as plain strings.
 */
using ORM.Engine;
using System;

namespace Order.Common
{
    [Serializable]
    public class GoodsEquivalenceParameter : BaseObject
    {
        public int ID { get; set; }

        public Order.Common.ReductionGood ReductionGood { get; set; }

        public string Name { get; set; }

        public string ParamType { get; set; }

        /// <summary>
        /// Stays a string whatever ParamType says; nothing here converts it.
        /// </summary>
        public string ParamValue { get; set; }

        public bool DisableModif { get; set; }
    }
}
