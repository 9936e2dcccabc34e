namespace Order.Common
{
    using System;
    using ORM.Engine;
    
    /// <summary>
    /// One placement result for a lot, with a version number, status, dates, flags and a child list
    /// of applications.
    /// </summary>
    [Serializable()]
    public class OosPlacementResult : BaseObject
    {
        
        /// <summary>
        /// Hides the BaseObject static; access through the base type reads the base member, not
        /// this one.
        /// </summary>
        public new static PathsCollection AllBaseAttributes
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
        
        public Reduction Reduction
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        
        public ReductionProtocol ReductionProtocol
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
        /// A plain int, so no version value is distinguished from zero.
        /// </summary>
        public int VersionNumber
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
        
        public OosPlacementResultStatus Status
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
        /// Nullable so a missing creation date is null rather than DateTime.MinValue.
        /// </summary>
        public Nullable<DateTime> CreateDate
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
        /// Nullable for the same reason; null means no update time is recorded.
        /// </summary>
        public Nullable<DateTime> LastUpdateDate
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
        /// A non-nullable int, so a result with no lot cannot be told apart from lot zero.
        /// </summary>
        public int LotNumber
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
        /// Nullable bool: null, true and false are three separate states, so a null check is needed
        /// before use.
        /// </summary>
        public Nullable<bool> OrderPlacementCancel
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        
        public OosChangePossibleType ChangePossible
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        
        public OosRepeatedPlacementType RepeatedPlacement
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
        /// Three-state as well; null must be handled apart from false.
        /// </summary>
        public Nullable<bool> ContractWithParticipant
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        
        public OosContractWithSingleApplicationType ContractWithSingleApplication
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
        /// Read-only: the child list has no setter, so callers change its contents and never
        /// replace the list itself.
        /// </summary>
        public ChildList Applications
        {
            get
            {
                return null;
            }
        }
    }
}
