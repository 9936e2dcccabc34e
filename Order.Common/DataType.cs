/*
 * Exposes four fixed data type records as static properties, each looking up a row by a one-byte
 * ID, plus the entity's ID and Name columns. No result is kept in a field, so each property access
 * calls SearchByID again.
 */
namespace Order.Common
{
    using ORM.Engine;
    using System;
    
    
    [Serializable]
    public partial class DataType : ORM.Engine.BaseObject
    {
        
        /// <summary>
        /// Looks up the row whose single-byte key is 2. The following properties use keys 3, 4 and
        /// 5 the same way, matching the byte-typed ID below.
        /// </summary>
        public static DataType IntValue
        {
            get
            {
                return ORM.Engine.BaseObject.SearchByID<DataType>(new byte[] {
                            ((byte)(2))});
            }
        }
        
        public static DataType VarcharValue
        {
            get
            {
                return ORM.Engine.BaseObject.SearchByID<DataType>(new byte[] {
                            ((byte)(3))});
            }
        }
        
        public static DataType DateValue
        {
            get
            {
                return ORM.Engine.BaseObject.SearchByID<DataType>(new byte[] {
                            ((byte)(4))});
            }
        }
        
        public static DataType DecimalValue
        {
            get
            {
                return ORM.Engine.BaseObject.SearchByID<DataType>(new byte[] {
                            ((byte)(5))});
            }
        }
        
        /// <summary>
        /// Hides the base property with new, nesting the paths under "DataType".
        /// </summary>
        public static new PathsCollection AllBaseAttributes
        {
            get
            {
                return ORM.Engine.BaseObject.AllBaseAttributes.CreateNested("DataType");
            }
        }
        
        /// <summary>
        /// Byte, matching the one-element byte arrays passed to SearchByID above.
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
