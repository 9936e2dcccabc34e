/*
 * Holds a stored file's metadata and bytes as a serializable entity built on BaseObject. Content
 * and Signature read and write through the base class's named Get and Set store, while the other
 * properties keep plain backing fields.
 */
using ORM.Engine;
using System;

namespace Order.Common
{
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
            // Get and Set use the same key, "Content"; renaming it on only one side would split
            // the value.
            get { return Get<byte[]>("Content"); }
            set { Set("Content", value); }
        }
        public byte[] ContentWithoutSign
        {
            get;
            set;
        }
        public virtual byte[] ContentReal
        {
            get;
            set;
        }
        /// <summary>
        /// The attribute "Signature" keeps the signature encrypted (KeyValueXmlSecurity).
        /// </summary>
        public byte[] Signature
        {
            get
            {
                // Set encrypts before storing and get decrypts after reading, so the stored value
                // is ciphertext; null skips both steps and stays null.
                var stored = Get<byte[]>("Signature");
                return stored == null ? null : ZENTANO.Common.Services.Security.KeyValueXmlSecurity.Instance.Decrypt(stored);
            }
            set { Set("Signature", value == null ? null : ZENTANO.Common.Services.Security.KeyValueXmlSecurity.Instance.Encrypt(value)); }
        }
    }
}
