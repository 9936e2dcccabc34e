/*
 * Serializable reference entry with an integer ID, a name and an Actual flag, plus static base
 * attribute paths.
 */
using ORM.Engine;
using System;

namespace Order.Common
{
    [Serializable]
    public class nsiRefusalFactFoundation : BaseObject
    {
        public static PathsCollection AllBaseAttributes { get; }
        public int ID { get; set; }
        public string Name { get; set; }
        public bool Actual { get; set; }
    }
}
