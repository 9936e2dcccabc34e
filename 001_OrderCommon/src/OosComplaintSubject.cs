namespace Order.Common
{
    using System;
    using ORM.Engine;
    
    /// <summary>
    /// Marked serializable so instances of this complaint subject can pass through binary or
    /// remoting serialization along with the other entities in this namespace.
    /// </summary>
    [Serializable]
    public class OosComplaintSubject : BaseObject
    {
        
        /// <summary>
        /// The new modifier hides the BaseObject member of the same name, so callers typed as
        /// BaseObject still see the base version and not this one.
        /// </summary>
        public static new PathsCollection AllBaseAttributes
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
        /// A complaint subject links a complaint to its check result, any tender suspension and the
        /// organization, each held as a separate entity reference.
        /// </summary>
        public OosComplaint Complaint
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        
        public OosComplaintCheckResult ComplaintCheckResult
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        
        public OosTenderSuspension TenderSuspension
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        
        public OosOrganizationReference Organization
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
        /// Commission members and name are plain strings here, not references to other entities.
        /// </summary>
        public string CommissionMembers
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        
        public string CommissionName
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
    }
}
