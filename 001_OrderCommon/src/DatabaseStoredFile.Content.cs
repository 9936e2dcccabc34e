using System.IO;
using System.IO.Compression;

namespace Order.Common
{
    public partial class DatabaseStoredFile
    {
        /// <summary>
        /// True when the object may store its data in the files' content table (FILES_CONTENTS);
        /// document files say so, a plain stored file does not.
        /// </summary>
        protected virtual bool IsAssignableFromDocumentFile
        {
            get { return false; }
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
