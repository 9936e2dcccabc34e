/*
 * Serializable record linking one ReductionCustomer to one ReductionLotObject with a numeric
 * quantity, keyed by an integer ID.
 */
using ORM.Engine;
using System;

namespace Order.Common
{
    [Serializable]
    public class ReductionCustomerQuantity : BaseObject
    {
        public static PathsCollection AllBaseAttributes { get; }
        public int ID { get; set; }
        public ReductionCustomer ReductionCustomer { get; set; }
        public ReductionLotObject ReductionLotObject { get; set; }
        public double Quantity { get; set; }
    }
}
