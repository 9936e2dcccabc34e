namespace Order.Common
{
    using System;
    using ORM.Engine;
    
    /// <summary>
    /// Reference type for making types, keyed by a byte, which allows at most 256 entries.
    /// </summary>
    [Serializable()]
    public class OosMakingType : BaseObject
    {
        
        /// <summary>
        /// Hides the inherited static; a call through a BaseObject-typed expression binds to the
        /// base member.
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
