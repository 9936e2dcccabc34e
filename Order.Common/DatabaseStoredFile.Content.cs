using System.IO;
using System.IO.Compression;

namespace Order.Common
{
    public partial class DatabaseStoredFile
    {
        /// <summary>
        /// True when the object may store its data in the files' content table (FILES_CONTENTS): its type
        /// is a document file's type or one of its bases.
        /// </summary>
        protected virtual bool IsAssignableFromDocumentFile
        {
            get { return GetType().IsAssignableFrom(typeof(DocumentFile)); }
        }

        /// <summary>
        /// The file's content as stored: unpacked (GZip) when the file is kept compressed; null when
        /// there is no content.
        /// </summary>
        public byte[] GetContent()
        {
            var content = Content;
            if (content == null || !IsCompressed)
                return content;
            using (var packed = new GZipStream(new MemoryStream(content), CompressionMode.Decompress))
            using (var unpacked = new MemoryStream())
            {
                packed.CopyTo(unpacked);
                return unpacked.ToArray();
            }
        }
    }
}
