/*
 * References an organization by integer ID, a number and a full name. Each value is held in the
 * inherited BaseObject store under a key equal to its property name.
 */
namespace Order.Common
{
    using System;
    using ORM.Engine;
    
    [Serializable()]
    public class OosOrganizationReference : BaseObject
    {
        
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
        
        /// <summary>
        /// Number is kept as a string, so leading zeros and non-digit characters are stored exactly
        /// as given.
        /// </summary>
        public string Number
        {
            get
            {
                return Get<string>("Number");
            }
            set
            {
                Set("Number", value);
            }
        }
        
        public string FullName
        {
            get
            {
                return Get<string>("FullName");
            }
            set
            {
                Set("FullName", value);
            }
        }
    }
}
