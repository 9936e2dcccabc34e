using System;
using log4net;
using StorageService.Model;

namespace Order.Common
{
    /// <summary>
    /// The attributes of a document file kept in its attribute values, named by Fields, BaseFields
    /// and mFields, and the helpers the file's methods use.
    /// </summary>
    public partial class DocumentFile
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(DocumentFile));

        /// <summary>
        /// The file's own attributes.
        /// </summary>
        public static class Fields
        {
            public const string Hash = "Hash";
            public const string Signature = "Signature";
            public const string Description = "Description";
            public const string DocumentName = "DocumentName";
            public const string Link = "Link";
            public const string AntivirusStatus = "AntivirusStatus";
            public const string SignatureCheckLink = "SignatureCheckLink";
            public const string ExternalId = "ExternalId";
        }

        /// <summary>
        /// The attributes every stored object has.
        /// </summary>
        public static class BaseFields
        {
            public const string Guid = "Guid";
            public const string Index = "Index";
            public const string Comment = "Comment";
        }

        /// <summary>
        /// The attributes of an exchanged (imported) file.
        /// </summary>
        public static class mFields
        {
            public const string SystemId = "SystemId";
        }

        /// <summary>
        /// The attribute's value (null when it was never set).
        /// </summary>
        protected object GetDescription(object field)
        {
            return Attr(field);
        }

        protected void SetDescription(object field, object value)
        {
            SetWithoutControl(field, value);
        }

        /// <summary>
        /// The file's name, kept as its security name (the name of the object for the rights).
        /// </summary>
        public string FileName
        {
            get { return (string)GetDescription("SecurityName"); }
            set { SetDescription("SecurityName", value); }
        }

        public string Description
        {
            get { return (string)GetDescription(Fields.Description); }
            set { SetDescription(Fields.Description, value); }
        }

        /// <summary>
        /// The file is a signature of a document (its DocumentName names the signed document).
        /// </summary>
        public bool IsSignature
        {
            get { return GetDescription("IsSignature") as bool? ?? false; }
            set { SetDescription("IsSignature", value); }
        }

        /// <summary>
        /// The extension object of the file: a file kept in the files table carries a DocumentFileInfo from the start.
        /// </summary>
        public object Extenssion
        {
            get
            {
                if (GetDescription("Extenssion") == null && IsAssignableFromDocumentFile)
                    SetDescription("Extenssion", new DocumentFileInfo());
                return GetDescription("Extenssion");
            }
            set { SetDescription("Extenssion", value); }
        }

        /// <summary>
        /// Who published the file (the exchange's system).
        /// </summary>
        public string SystemId
        {
            get { return (string)GetDescription(mFields.SystemId); }
            set { SetDescription(mFields.SystemId, value); }
        }

        /// <summary>
        /// The Guid of the file this one was copied from.
        /// </summary>
        public Guid? ExternalGuid
        {
            get { return (Guid?)GetDescription("ExternalGuid"); }
            set { SetDescription("ExternalGuid", value); }
        }

        /// <summary>
        /// When the content was moved to the storage service.
        /// </summary>
        public DateTime? StorageDate
        {
            get { return (DateTime?)GetDescription("StorageDate"); }
            set { SetDescription("StorageDate", value); }
        }

        /// <summary>
        /// "Y" when the content is in the storage service (IsMovedToStorage).
        /// </summary>
        protected string ToStorage
        {
            get { return (string)GetDescription("ToStorage"); }
            set { SetDescription("ToStorage", value); }
        }

        /// <summary>
        /// The file's identifier in the storage service (StorageID).
        /// </summary>
        protected string InStorageTakenTag
        {
            get { return (string)GetDescription("InStorageTakenTag"); }
            set { SetDescription("InStorageTakenTag", value); }
        }

        public string DocumentHashCode
        {
            get { return (string)GetDescription("DocumentHashCode"); }
            set { SetDescription("DocumentHashCode", value); }
        }

        public bool? DocumentVerified
        {
            get { return (bool?)GetDescription("DocumentVerified"); }
            set { SetDescription("DocumentVerified", value); }
        }

        public string DocumentHashCodeError
        {
            get { return (string)GetDescription("DocumentHashCodeError"); }
            set { SetDescription("DocumentHashCodeError", value); }
        }

        public string CheckedInfo
        {
            get { return (string)GetDescription("CheckedInfo"); }
            set { SetDescription("CheckedInfo", value); }
        }

        public string OOSCheckedInfo
        {
            get { return (string)GetDescription("OOSCheckedInfo"); }
            set { SetDescription("OOSCheckedInfo", value); }
        }

        /// <summary>
        /// Put before the saved file's name (a folder); null for none.
        /// </summary>
        public string EnsurePath { get; set; }

        /// <summary>
        /// Keeps the Cyrillic letters of a shortened saved file name (no transliteration).
        /// </summary>
        public bool EnsureTranslit { get; set; }

        /// <summary>
        /// Null for an empty text or the text "NULL" (a column that held no value).
        /// </summary>
        private static string RemoveNullValue(string value)
        {
            return string.IsNullOrWhiteSpace(value) || string.Equals(value.Trim(), "NULL", StringComparison.OrdinalIgnoreCase)
                ? null
                : value;
        }

        private static string RemoveForbiddenSymbols(string fileName)
        {
            return _forbiddenSymbolsRegex.Replace(fileName ?? string.Empty, string.Empty);
        }

        /// <summary>
        /// The first part of the folder a saved file goes to: the file's ID.
        /// </summary>
        private string GetPrefix()
        {
            return ID.ToString();
        }

        /// <summary>
        /// The hash of a content written to the registry: SHA-256, in Base64 (null for no content).
        /// </summary>
        public static string CalcHash(byte[] content)
        {
            if (content == null)
                return null;
            using (var sha = System.Security.Cryptography.SHA256.Create())
                return System.Convert.ToBase64String(sha.ComputeHash(content));
        }

        /// <summary>
        /// The storage service's request for this file's content.
        /// </summary>
        private FileRequest CreateFileRequest()
        {
            return new FileRequest { StorageId = StorageID, FileGuid = Guid, FileName = FileName };
        }
    }
}
