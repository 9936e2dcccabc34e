namespace Order.Common
{
    using System;
    using ORM.Engine;

    /// <summary>
    /// Places of delivery of goods, works and services
    /// </summary>
    [Serializable]
    public partial class ReductionCustomerKladrPlace : BaseObject
    {
        /// <summary>
        /// Gets all attributes of this object class
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                // A new collection is built on every read, so callers may add to or change the
                // returned set without affecting later reads.
                PathsCollection paths = new PathsCollection();
                
                // The key is listed first, followed by the customer reference and then the
                // descriptive fields.
                paths.Add(ReductionCustomerKladrPlace.Paths.ID);
                paths.Add(ReductionCustomerKladrPlace.Paths.ReductionCustomerID);
                // The Kladr and Country references are listed by their ID paths, while the
                // properties below hold the related objects themselves.
                paths.Add(ReductionCustomerKladrPlace.Paths.KladrRef);
                paths.Add(ReductionCustomerKladrPlace.Paths.CountryRef);
                // The text fields are listed after the references; leaving one out here would
                // leave it out of the attribute set.
                paths.Add(ReductionCustomerKladrPlace.Paths.DeliveryPlace);
                paths.Add(ReductionCustomerKladrPlace.Paths.Region);
                paths.Add(ReductionCustomerKladrPlace.Paths.Settlement);
                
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
        /// Gets or sets the foreign key Kladr
        /// </summary>
        public Kladr Kladr { get; set; }

        /// <summary>
        /// Gets or sets the foreign key Country
        /// </summary>
        public Country Country { get; set; }

        /// <summary>
        /// Gets or sets the DeliveryPlace field value
        /// </summary>
        public String DeliveryPlace { get; set; }

        /// <summary>
        /// Gets or sets the Region field value
        /// </summary>
        public String Region { get; set; }

        /// <summary>
        /// Gets or sets the Settlement field value
        /// </summary>
        public String Settlement { get; set; }
    }
}
