using ORM.Engine;
using System;

namespace Order.Common
{
    /// <summary>
    /// Serialization also needs BaseObject to be serializable, or it throws.
    /// </summary>
    [Serializable]
    public partial class DatabaseStoredFile : BaseObject
    {
        public int ID
        {
            get;
            set;
        }
        public int ContentType
        {
            get;
            set;
        }
        public bool IsCompressed
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public DateTime UploadDate
        {
            get;
            set;
        }
        public byte[] Content
        {
            get;
            set;
        }
        public byte[] ContentWithoutSign
        {
            get;
            set;
        }
        /// <summary>
        /// Unlike its siblings, this is virtual, so a derived type can override it.
        /// </summary>
        public virtual byte[] ContentReal
        {
            get;
            set;
        }
        public byte[] Signature
        {
            get;
            set;
        }
    }
}
