/*
 * Maps an owner record with ID, Name, INN and ExternalClientID columns and links it to one
 * ExternalService record. The scalar properties go through the base indexer with casts.
 * ExternalService is read and written by key through GetByKey and SetByKey, so the link is handled
 * as a related object rather than a plain column value.
 */
namespace Order.Common
{
    using ORM.Engine;
    using System;
    
    
    [Serializable]
    public class RequisiteOwner : ORM.Engine.BaseObject
    {
        
        /// <summary>
        /// Hides the base property with new, nesting the paths under "RequisiteOwner".
        /// </summary>
        public static new PathsCollection AllBaseAttributes
        {
            get
            {
                return ORM.Engine.BaseObject.AllBaseAttributes.CreateNested("RequisiteOwner");
            }
        }
        
        public int ID
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return ((int)(this["ID"]));
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                this["ID"] = value;
            }
        }
        
        public string Name
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return ((string)(this["Name"]));
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                this["Name"] = value;
            }
        }
        
        public string INN
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return ((string)(this["INN"]));
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                this["INN"] = value;
            }
        }
        
        /// <summary>
        /// The int cast throws when the stored value is null instead of returning zero.
        /// </summary>
        public int ExternalClientID
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return ((int)(this["ExternalClientID"]));
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                this["ExternalClientID"] = value;
            }
        }
        
        /// <summary>
        /// Getter and setter share the key "ExternalService", and GetByKey is typed to return an
        /// ExternalService record.
        /// </summary>
        public Order.Common.ExternalService ExternalService
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return this.GetByKey<Order.Common.ExternalService>("ExternalService");
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                this.SetByKey("ExternalService", value);
            }
        }
    }
}
