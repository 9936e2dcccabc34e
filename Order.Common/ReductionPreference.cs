/*
 * Holds a coded, named percentage tied to one Reduction, as a serializable BaseObject entity with
 * an integer ID.
 */
using ORM.Engine;
using System;

namespace Order.Common
{
    [Serializable]
    public class ReductionPreference : BaseObject
    {
        [DBIgnore(true)]
        public static PathsCollection AllBaseAttributes { get; }
        public int ID { get; set; }
        public Reduction Reduction { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// The initialiser makes every new instance start enabled.
        /// </summary>
        public bool Enable { get; set; } = true;
        public decimal Percent { get; set; }
    }
}
