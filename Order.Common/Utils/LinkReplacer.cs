#region Usings

using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Order.Common.Commands.FileCommands;
using ORM.Engine;

#endregion

namespace Order.Common.Utils
{
    /// <summary>
    /// Класс реализует подмену ссылок в xml-файле
    /// </summary>
	public class LinkReplacer
	{
	    /// <summary>
	    /// This holds one document's text and the set of file GUIDs found in it. Content is
	    /// rewritten in place when links are replaced.
	    /// </summary>
	    public class File
	    {
            #region Fields

	        private string content;

	        private string path;

	        private string name;

	        private string url;

	        #endregion

            #region Properties

	        public string Content
	        {
	            get { return content; }
	            set { content = value; }
	        }

	        public string Path
	        {
	            get { return path; }
	            set { path = value; }
	        }

	        public string Name
	        {
	            get { return name; }
	            set { name = value; }
	        }

	        public string Url
	        {
	            get { return url; }
	            set { url = value; }
	        }

	        #endregion

            private HashSet<string> fileGuidSet;

	        public HashSet<string> FileGuidSet
	        {
	            get { return fileGuidSet; }
	            private set { fileGuidSet = value; }
	        }
            #region Constructors

            /// <summary>
            /// конструктор для класса
            /// </summary>
            /// <param name="content"></param>
            /// <param name="path"></param>
            /// <param name="name"></param>
            /// <param name="url"></param>
            /// <param name="fileGuids"></param>
	        public File(string content, string path, string name, string url, IEnumerable<string> fileGuids)
	        {
	            this.content = content;
	            this.path = path;
	            this.name = name;
	            this.url = url;
	            // Duplicate GUIDs collapse in the set, so each one is replaced only once per file.
	            fileGuidSet = new HashSet<string>(fileGuids);
	        }

	        #endregion
	    }

        #region Fields

        private HashSet<string> fileGuidSet;
        private List<File> files;
        private Dictionary<string, string> linkReplacementDictionary;
        #endregion

        #region Properties

        public HashSet<string> FileGuidSet
        {
            get { return fileGuidSet; }
            private set { fileGuidSet = value; }
        }

        public List<File> Files
        {
            get { return files; }
            private set { files = value; }
        }

        protected Dictionary<string, string> LinkReplacementDictionary
        {
            get { return linkReplacementDictionary; }
            private set { linkReplacementDictionary = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// конструктор для класса
        /// </summary>
		public LinkReplacer()
		{
			files = new List<File>();
			// This is the union of GUIDs across all added files. ReplaceLinks looks these up in
			// one batch.
			FileGuidSet = new HashSet<string>();
			LinkReplacementDictionary = new Dictionary<string, string>();
		}

        #endregion

        #region Public static methods

        /// <summary>
        /// Метод добавляет файл с xml ссылками в для которых требуется подмена.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="name"></param>
        /// <param name="content"></param>
        /// <returns></returns>
		public List<string> AddFileWithLinks(string path, string name, string content)
		{
			var file = BuildFileWithLinks(path, name, content);

			files.Add(file);
			// The file's GUIDs are merged into the shared set so that the later ReplaceLinks call
			// covers this file too.
			FileGuidSet.UnionWith(file.FileGuidSet);

			// GetFilesInfo fills the replacement dictionary for these GUIDs and returns the storage
			// paths of the files found.
			return GetFilesInfo(file.FileGuidSet);
		}

        /// <summary>
        /// Метод создает файл из строки со ссылками
        /// </summary>
        /// <param name="path"></param>
        /// <param name="name"></param>
        /// <param name="content"></param>
        /// <returns></returns>
		public File BuildFileWithLinks(string path, string name, string content)
		{   
		    var file = new File(content, path, name, null, DocumentUtils.FindLinksOnFiles(content));
		    return file;
		}

        /// <summary>
        /// Метод для добавления GUID файла, его имени и пути к нему в словарь подстановок
        /// </summary>
        /// <param name="fileGuid"></param>
        /// <param name="filePath"></param>
		public void AddForLinkReplacement(string fileGuid, string filePath)
		{
			// The indexer overwrites any earlier path for the same GUID, so the last value wins.
			LinkReplacementDictionary[fileGuid] = filePath;
		}

        /// <summary>
        /// Метод для подмены ссылок в файлах
        /// </summary>
		public void ReplaceLinks()
		{
            // Every known GUID is queried again here, so paths already added through
            // AddFileWithLinks are refreshed from storage.
            foreach (DataRow fileRow in StoredProceduresHelper.FileCommands.SelectByGUIDs(FileGuidSet.ToArrayOrNull()).Rows)
			{
			    AddForLinkReplacement(DBUtils.StringOrEmpty(fileRow[StoredProcedure.File.Columns.Guid]), DBUtils.StringOrEmpty(fileRow[StoredProcedure.File.Columns.StoragePath]));
			}

		    List<File> replacedFiles = new List<File>();

            foreach (var file in files)
            {
                // This is the same File reference, not a copy. Content is changed on the instance
                // already in the list.
                File replacedFile = file;
                ReplaceLinks(replacedFile);
                replacedFiles.Add(replacedFile);
            }
            files = replacedFiles;
		    
		}

        /// <summary>
        /// Метод для замены ссылок у файла
        /// </summary>
        /// <param name="file"></param>
        public void ReplaceLinks(File file)
        {
            foreach (var fileGuid in file.FileGuidSet)
            {
                // A GUID that storage did not return keeps its original text in the content.
                if (!LinkReplacementDictionary.ContainsKey(fileGuid))
                {
                    continue;
                }
                // String.Replace swaps every occurrence of the GUID, including any inside other
                // text.
                file.Content = file.Content.Replace(fileGuid, LinkReplacementDictionary[fileGuid]);
            }
        }

        /// <summary>
        /// Получает информацию по файлам
        /// </summary>
        /// <param name="newFileGuids"></param>
        /// <returns></returns>
        private List<string> GetFilesInfo(IEnumerable<string> newFileGuids)
        {
            // This stores a GUID-to-storage-path pair for each row returned for the newly found
            // GUIDs.
            var filePaths = new List<string>();
            foreach (DataRow fileRow in StoredProceduresHelper.FileCommands.SelectByGUIDs(newFileGuids.ToArrayOrNull()).Rows)
            {
                AddForLinkReplacement(DBUtils.StringOrEmpty(fileRow[StoredProcedure.File.Columns.Guid]), DBUtils.StringOrEmpty(fileRow[StoredProcedure.File.Columns.StoragePath]));
                filePaths.Add(DBUtils.StringOrEmpty(fileRow[StoredProcedure.File.Columns.StoragePath]));
            }
            return filePaths;
        }
	    #endregion
	}
}
