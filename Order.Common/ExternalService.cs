/*
 * Gives three named access points to fixed external service records by one-byte ID, plus the ID
 * and Name columns. RequisiteOwner refers to these records through its ExternalService property.
 * No property keeps the record it finds, so each access calls SearchByID again.
 */
namespace Order.Common
{
    using ORM.Engine;
    using System;
    
    
    [Serializable]
    public class ExternalService : ORM.Engine.BaseObject
    {
        
        /// <summary>
        /// Looks up the row with key 1. The next two properties use keys 2 and 3 the same way.
        /// </summary>
        public static ExternalService ОТС
        {
            get
            {
                return ORM.Engine.BaseObject.SearchByID<ExternalService>(new byte[] {
                            ((byte)(1))});
            }
        }
        
        public static ExternalService БГ
        {
            get
            {
                return ORM.Engine.BaseObject.SearchByID<ExternalService>(new byte[] {
                            ((byte)(2))});
            }
        }
        
        public static ExternalService ФКС
        {
            get
            {
                return ORM.Engine.BaseObject.SearchByID<ExternalService>(new byte[] {
                            ((byte)(3))});
            }
        }
        
        /// <summary>
        /// Hides the base property with new, nesting the paths under "ExternalService".
        /// </summary>
        public static new PathsCollection AllBaseAttributes
        {
            get
            {
                return ORM.Engine.BaseObject.AllBaseAttributes.CreateNested("ExternalService");
            }
        }
        
        /// <summary>
        /// Byte, matching the key arrays passed to SearchByID above.
        /// </summary>
        public byte ID
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return ((byte)(this["ID"]));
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
    }
}
