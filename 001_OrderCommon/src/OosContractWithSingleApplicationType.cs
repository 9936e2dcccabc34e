namespace Order.Common
{
    using System;
    using ORM.Engine;
    
    /// <summary>
    /// Reference type for contracts concluded with a single application; its byte key limits it to
    /// 256 values.
    /// </summary>
    [Serializable()]
    public class OosContractWithSingleApplicationType : BaseObject
    {
        
        /// <summary>
        /// Hides the BaseObject static of the same name, so the declared type used for access
        /// decides which one is read.
        /// </summary>
        public new static PathsCollection AllBaseAttributes
        {
            get
            {
                return null;
            }
        }
        
        public byte ID
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
        
        public string Name
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        
        public string Description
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
