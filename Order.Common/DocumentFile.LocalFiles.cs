using System;
using System.IO;
using System.Text;

namespace Order.Common
{
    /// <summary>
    /// A local copy of the file's content on disk, for programs (e.g. a word processor) that work
    /// with files; and the file's version data.
    /// </summary>
    public partial class DocumentFile
    {
        [NonSerialized]
        private string _localFileName;

        [NonSerialized]
        private byte[] _localData;

        /// <summary>
        /// The file has a content: kept with it, or in the storage service.
        /// </summary>
        public bool Exists
        {
            get { return (Content != null && Content.Length > 0) || IsMovedToStorage; }
        }

        /// <summary>
        /// The file is a stored object (it has an ID), not one just made.
        /// </summary>
        public bool IsObject
        {
            get { return ID != 0; }
        }

        /// <summary>
        /// The path of the local copy made last by GetLocalFile; null before.
        /// </summary>
        public string LocalFileName
        {
            get { return _localFileName; }
        }

        /// <summary>
        /// The content written to the local copy; null before GetLocalFile.
        /// </summary>
        public byte[] LocalData
        {
            get { return _localData; }
        }

        /// <summary>
        /// Writes the content to a new file of the temporary folder and gives its path.
        /// </summary>
        public string GetLocalFile()
        {
            return GetLocalFile(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "DocumentFile_" + System.Guid.NewGuid().ToString("N")) + System.IO.Path.DirectorySeparatorChar, true);
        }

        /// <summary>
        /// Writes the content to the folder under the savable file name and gives its path. A file
        /// already there is kept unless <paramref name="replace"/> is set.
        /// </summary>
        public string GetLocalFile(string folder, bool replace)
        {
            var fileName = System.IO.Path.GetFileName(SavableFileName);
            var path = System.IO.Path.Combine(folder, fileName);
            var content = GetOrDownloadContent() ?? new byte[0];
            if (replace || !File.Exists(path))
                SaveToDisk(folder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) ? folder : folder + System.IO.Path.DirectorySeparatorChar, fileName, content);
            _localFileName = path;
            _localData = content;
            return path;
        }

        /// <summary>
        /// The content as text: UTF-8, or UTF-16 when it starts with that byte order mark; null
        /// without a content.
        /// </summary>
        public string ComputeTextContent()
        {
            var content = GetOrDownloadContent();
            if (content == null)
                return null;
            using (var reader = new StreamReader(new MemoryStream(content), Encoding.UTF8, true))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// Saves the file.
        /// </summary>
        public void Update()
        {
            Save();
        }

        /// <summary>
        /// The contract this file documents may still be terminated (cleared once it is).
        /// </summary>
        public bool CanTerminate
        {
            get { return GetDescription("CanTerminate") as bool? ?? false; }
            set { SetDescription("CanTerminate", value); }
        }

        public int DocVersion
        {
            get { return GetDescription("DocVersion") as int? ?? 0; }
            set { SetDescription("DocVersion", value); }
        }

        public DateTime CreateDate
        {
            get { return GetDescription("CreateDate") as DateTime? ?? DateTime.MinValue; }
            set { SetDescription("CreateDate", value); }
        }

        /// <summary>
        /// The company (platform operator) the file belongs to.
        /// </summary>
        public Guid CompanyId
        {
            get { return GetDescription("CompanyId") as System.Guid? ?? System.Guid.Empty; }
            set { SetDescription("CompanyId", value); }
        }
    }
}
