namespace Order.Common
{
    using System;
    using ORM.Engine;

    /// <summary>
    /// Helps to link reduction protocol and commissionuser , also helps to show a list of commission users who are participating in a current protocol
    /// </summary>
    [Serializable]
    public partial class ReductionProtocolCommissionWithoutLot : BaseObject
    {
        /// <summary>
        /// Gets all attributes of this object class
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                // A new collection is returned on each read, so callers may change it freely.
                PathsCollection paths = new PathsCollection();
                
                paths.Add(ReductionProtocolCommissionWithoutLot.Paths.ID);
                paths.Add(ReductionProtocolCommissionWithoutLot.Paths.ReductionProtocolID);
                paths.Add(ReductionProtocolCommissionWithoutLot.Paths.CommissionUserID);
                // Active defaults to true, so a member linked to a protocol is active until it is
                // turned off, and a link can be deactivated without being removed.
                paths.Add(ReductionProtocolCommissionWithoutLot.Paths.Active);
                
                return paths;
            }
        }



        /// <summary>
        /// Gets or sets the ID field value
        /// </summary>
        public Int32 ID { get; set; }

        /// <summary>
        /// Gets or sets the foreign key ReductionProtocol
        /// </summary>
        public ReductionProtocol ReductionProtocol { get; set; }

        /// <summary>
        /// Gets or sets the foreign key CommissionUser
        /// </summary>
        public CommissionUser CommissionUser { get; set; }

        /// <summary>
        /// Gets or sets the Active field value
        /// </summary>
        public Boolean Active { get; set; } = true;
    }
}
