/*
 * Models a lookup entry for the kind of contract made when there is a single application. It has a
 * one-byte ID, a name and a description, each kept in the BaseObject store under a key equal to
 * the property name.
 */
namespace Order.Common
{
    using System;
    using ORM.Engine;
    
    [Serializable()]
    public class OosContractWithSingleApplicationType : BaseObject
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
