using ORM.Engine;

namespace Order.Common
{
    public partial class DocumentFile
    {
        private static PathsCollection _baseAttributesPath;

        /// <summary>The file's base attributes, each under its own name.</summary>
        public static new PathsCollection AllBaseAttributes
        {
            get
            {
                if (_baseAttributesPath == null)
                {
                    var paths = new PathsCollection();
                    foreach (var name in new[] { "ID", "ContentBody", "FileSize", "FileType", "Name", "Description", "ZipCode", "FileName",
                        "Path", "SignatureArray", "HashValue", "LargenessSign", "CreatorUser", "CreateDateTime" })
                        paths.Add(name, new Path(typeof(DocumentFile), name));
                    _baseAttributesPath = paths;
                }
                return _baseAttributesPath;
            }
        }

        /// <summary>The kind of the file (a stored DocumentFileKind row), null when not set.</summary>
        public BaseObject Тип_файла
        {
            get { return GetValue("Тип_файла") as BaseObject; }
        }
    }
}
