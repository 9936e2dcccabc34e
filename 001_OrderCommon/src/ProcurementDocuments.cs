namespace Order.Common
{
    using System;
    using ORM.Engine;
    using System.Xml.Serialization;

    /// <summary>
    /// Procurement documents of either a Customer or a Participant, with regulation and schedule
    /// files kept in separate lists.
    /// </summary>
    [Serializable]
    public class ProcurementDocuments : BaseObject
    {
        public static ORM.Engine.PathsCollection AllBaseAttributes
        {
            get
            {
                return null;
            }
        }
        public int ID
        {
            get
            {
                return 0;
            }

            set
            {
            }
        }
        /// <summary>
        /// Customer and Participant both return null and drop assignments, so the owning side
        /// cannot be determined from this object.
        /// </summary>
        public Customer Customer
        {
            get
            {
                return null;
            }

            set
            {
            }
        }
        public Participant Participant
        {
            get
            {
                return null;
            }

            set
            {
            }
        }
        /// <summary>
        /// Read-only collections with no setters. Both return null, so iterate only after a null
        /// check.
        /// </summary>
        public ChildList PurchaseRegulationFiles
        {
            get
            {
                return null;
            }
        }
        public ChildList PurchaseScheduleFiles
        {
            get
            {
                return null;
            }
        }
    }
}
