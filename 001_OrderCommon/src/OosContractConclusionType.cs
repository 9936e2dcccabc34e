namespace Order.Common
{
    using System;
    using ORM.Engine;
    
    /// <summary>
    /// Reference type for how a contract is concluded; its key is a byte, so at most 256 distinct
    /// values fit.
    /// </summary>
    [Serializable()]
    public class OosContractConclusionType : BaseObject
    {
        
        /// <summary>
        /// The new modifier hides the inherited static; code reading it through BaseObject gets the
        /// base member instead.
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
