/*
 * Models a lookup entry for making types with a one-byte ID, a name and a description. Each value
 * is stored in the inherited BaseObject store under a key spelled like the property name.
 */
namespace Order.Common
{
    using System;
    using ORM.Engine;
    
    [Serializable()]
    public class OosMakingType : BaseObject
    {
        
        public new static PathsCollection AllBaseAttributes
        {
            get
            {
                return null;
            }
        }
        
        /// <summary>
        /// Typed as byte, so IDs for this lookup lie in the range 0 to 255.
        /// </summary>
        public byte ID
        {
            get
            {
                return Get<byte>("ID");
            }
            set
            {
                Set("ID", value);
            }
        }
        
        public string Name
        {
            get
            {
                return Get<string>("Name");
            }
            set
            {
                Set("Name", value);
            }
        }
        
        public string Description
        {
            get
            {
                return Get<string>("Description");
            }
            set
            {
                Set("Description", value);
            }
        }
    }
}
