/*
 * Maps a budget record with an integer ID, a Code and a Name onto the ORM base object. Each
 * property reads and writes the value stored under its own column key through the base indexer.
 */
namespace Order.Common
{
    using ORM.Engine;
    using System;
    
    
    [Serializable]
    public class Budgets : ORM.Engine.BaseObject
    {
        
        /// <summary>
        /// Hides the base property with new and returns the base attribute paths nested under
        /// "Budgets".
        /// </summary>
        public static new PathsCollection AllBaseAttributes
        {
            get
            {
                return ORM.Engine.BaseObject.AllBaseAttributes.CreateNested("Budgets");
            }
        }
        
        /// <summary>
        /// The int cast throws if the stored ID is null or boxed as another type.
        /// </summary>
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
        
        public string Code
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return ((string)(this["Code"]));
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                this["Code"] = value;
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
    }
}
