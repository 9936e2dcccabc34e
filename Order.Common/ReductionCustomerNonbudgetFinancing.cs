namespace Order.Common
{
    using System;
    using System.Linq;
    using ORM.Engine;

    /// <summary>
    /// Helps to link reductioncustomer and kosgu codes
    /// </summary>
    [Serializable]
    public partial class ReductionCustomerNonbudgetFinancing : BaseObject
    {
        /// <summary>
        /// Gets all attributes of this object class
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                // Each read returns a fresh collection, so changes made by a caller stay local to
                // that caller.
                PathsCollection paths = new PathsCollection();
                
                paths.Add(ReductionCustomerNonbudgetFinancing.Paths.ID);
                paths.Add(ReductionCustomerNonbudgetFinancing.Paths.ReductionCustomerID);
                // One row holds a code, a year and an amount for a single customer.
                paths.Add(ReductionCustomerNonbudgetFinancing.Paths.KosguCode);
                paths.Add(ReductionCustomerNonbudgetFinancing.Paths.Year);
                // Sum is nullable, so a missing amount stays distinct from a zero amount.
                paths.Add(ReductionCustomerNonbudgetFinancing.Paths.Sum);
                
                return paths;
            }
        }



        /// <summary>
        /// Gets or sets the ID field value
        /// </summary>
        public Int32 ID { get; set; }

        /// <summary>
        /// Gets or sets the foreign key ReductionCustomer
        /// </summary>
        public ReductionCustomer ReductionCustomer { get; set; }

        /// <summary>
        /// Gets or sets the KosguCode field value
        /// </summary>
        public String KosguCode { get; set; }

        /// <summary>
        /// Gets or sets the Year field value
        /// </summary>
        public Int32 Year { get; set; }

        /// <summary>
        /// Gets or sets the Sum field value
        /// </summary>
        public Decimal? Sum { get; set; }
    }
}
