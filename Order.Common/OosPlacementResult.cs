/*
 * Represents one placement result as a persisted object whose values all live in the inherited
 * BaseObject store, keyed by strings equal to the property names. Besides scalar fields, it
 * references a Reduction and its protocol. It also refers to lookup objects for status, change
 * possibility, repeated placement and single-application contracts. The Applications child list
 * has no setter and is fetched from the base class by name. Setting a reference only stores it
 * under its key, and nothing in this class keeps related fields such as VersionNumber or
 * LastUpdateDate in step.
 */
namespace Order.Common
{
    using System;
    using ORM.Engine;
    
    [Serializable()]
    public class OosPlacementResult : BaseObject
    {
        
        /// <summary>
        /// As in the lookup types, this static member hides the base one with new and yields null.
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
                return Get<int>("ID");
            }
            set
            {
                Set("ID", value);
            }
        }
        
        public Reduction Reduction
        {
            get
            {
                return Get<Reduction>("Reduction");
            }
            set
            {
                Set("Reduction", value);
            }
        }
        
        public ReductionProtocol ReductionProtocol
        {
            get
            {
                return Get<ReductionProtocol>("ReductionProtocol");
            }
            set
            {
                Set("ReductionProtocol", value);
            }
        }
        
        /// <summary>
        /// Stored as an int with no range check here, and this class never increments it itself.
        /// </summary>
        public int VersionNumber
        {
            get
            {
                return Get<int>("VersionNumber");
            }
            set
            {
                Set("VersionNumber", value);
            }
        }
        
        public OosPlacementResultStatus Status
        {
            get
            {
                return Get<OosPlacementResultStatus>("Status");
            }
            set
            {
                Set("Status", value);
            }
        }
        
        /// <summary>
        /// Declared Nullable&lt;DateTime&gt;, so null is a valid value to store and read back,
        /// unlike the int fields.
        /// </summary>
        public Nullable<DateTime> CreateDate
        {
            get
            {
                return Get<Nullable<DateTime>>("CreateDate");
            }
            set
            {
                Set("CreateDate", value);
            }
        }
        
        public Nullable<DateTime> LastUpdateDate
        {
            get
            {
                return Get<Nullable<DateTime>>("LastUpdateDate");
            }
            set
            {
                Set("LastUpdateDate", value);
            }
        }
        
        public int LotNumber
        {
            get
            {
                return Get<int>("LotNumber");
            }
            set
            {
                Set("LotNumber", value);
            }
        }
        
        /// <summary>
        /// A Nullable&lt;bool&gt; has three states (true, false and not set), so callers must check
        /// HasValue before reading Value.
        /// </summary>
        public Nullable<bool> OrderPlacementCancel
        {
            get
            {
                return Get<Nullable<bool>>("OrderPlacementCancel");
            }
            set
            {
                Set("OrderPlacementCancel", value);
            }
        }
        
        public OosChangePossibleType ChangePossible
        {
            get
            {
                return Get<OosChangePossibleType>("ChangePossible");
            }
            set
            {
                Set("ChangePossible", value);
            }
        }
        
        public OosRepeatedPlacementType RepeatedPlacement
        {
            get
            {
                return Get<OosRepeatedPlacementType>("RepeatedPlacement");
            }
            set
            {
                Set("RepeatedPlacement", value);
            }
        }
        
        public Nullable<bool> ContractWithParticipant
        {
            get
            {
                return Get<Nullable<bool>>("ContractWithParticipant");
            }
            set
            {
                Set("ContractWithParticipant", value);
            }
        }
        
        public OosContractWithSingleApplicationType ContractWithSingleApplication
        {
            get
            {
                return Get<OosContractWithSingleApplicationType>("ContractWithSingleApplication");
            }
            set
            {
                Set("ContractWithSingleApplication", value);
            }
        }
        
        /// <summary>
        /// Has no setter, so the list itself cannot be replaced through this property. Each read
        /// fetches it from the base class under the key Applications.
        /// </summary>
        public ChildList Applications
        {
            get
            {
                return GetChildList("Applications");
            }
        }
    }
}
