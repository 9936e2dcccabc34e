using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>A contract document as published to the upload server in a contract state.</summary>
    [Serializable]
    public class PublishedUploadFile : BaseObject
    {
        // The constant IDs of the publications of a contract document.
        public const int ContractConcludeId = 1;
        public const int ContractSignByParticipantId = 2;
        public const int StateAmendmentId = 3;
        public const int StateApprovalId = 4;
        public const int StateCancelId = 5;

        public int ID { get; set; }

        /// <summary>Which publication this is (one of the constant IDs above).</summary>
        public int ConstId { get; set; }

        public DocumentFile DocumentFile { get; set; }

        public ContractState ContractState { get; set; }

        public DateTime? PublishDate { get; set; }

        /// <summary>The path of the publish date, to order by.</summary>
        public static Path GetPublishDate()
        {
            return new Path(typeof(PublishedUploadFile), "PublishDate");
        }

        /// <summary>Reads the publication again from the store (nothing for none).</summary>
        public static void LoadFrom(PublishedUploadFile file)
        {
            if (file != null)
            {
                file.Load();
            }
        }
    }

    /// <summary>The documents published from one contract document.</summary>
    public class ContractDocumentPublications
    {
        private readonly DocumentFile _document;

        public ContractDocumentPublications(DocumentFile document)
        {
            _document = document;
        }

        /// <summary>A query over the document's publications.</summary>
        public PublishedUploadFileQuery FetcherEx
        {
            get { return new PublishedUploadFileQuery(_document); }
        }

        /// <summary>The document type of the customer's agreement document (its ID: the document's type).</summary>
        public DocumentTypeRef CustomerAgreementDocumentType
        {
            get { return new DocumentTypeRef(_document.GetValue<int>("CustomerAgreementDocumentTypeId")); }
        }
    }

    /// <summary>A reference to a document type by its ID.</summary>
    public class DocumentTypeRef
    {
        public DocumentTypeRef(int id)
        {
            Id = id;
        }

        public int Id { get; }
    }

    /// <summary>A query over the publications of one document: conditions, order, first result.</summary>
    public class PublishedUploadFileQuery
    {
        private readonly DocumentFile _document;
        private readonly List<Func<PublishedUploadFileCondition, bool>> _conditions = new List<Func<PublishedUploadFileCondition, bool>>();
        private readonly List<string> _descending = new List<string>();

        public PublishedUploadFileQuery(DocumentFile document)
        {
            _document = document;
        }

        public PublishedUploadFileQuery Where(Func<PublishedUploadFileCondition, bool> condition)
        {
            _conditions.Add(condition);
            return this;
        }

        public PublishedUploadFileQuery OrderByDesc(Path path)
        {
            _descending.Add(path.Name);
            return this;
        }

        public List<PublishedUploadFile> Fetch()
        {
            var found = new BaseCollection<PublishedUploadFile>();
            found.SetFilter(new Filter(Criterion.Create("DocumentFile", _document)));
            foreach (var name in _descending)
                found.AddSortAttribute(name, false);
            return BaseObject.GetCollection(found, new PathsCollection())
                .Where(f => _conditions.All(c => c(new PublishedUploadFileCondition(f)))).ToList();
        }

        public PublishedUploadFile FirstOrDefault()
        {
            return Fetch().FirstOrDefault();
        }
    }

    /// <summary>One publication as a query condition sees it.</summary>
    public class PublishedUploadFileCondition
    {
        public PublishedUploadFileCondition(PublishedUploadFile file)
        {
            Fetcher = new PublishedUploadFileMatcher(file);
        }

        public PublishedUploadFileMatcher Fetcher { get; }
    }

    public class PublishedUploadFileMatcher
    {
        private readonly PublishedUploadFile _file;

        public PublishedUploadFileMatcher(PublishedUploadFile file)
        {
            _file = file;
        }

        /// <summary>The publication is the one with this constant ID.</summary>
        public bool ByConstIdArch(int constId)
        {
            return _file.ConstId == constId;
        }
    }

    public partial class DocumentFile
    {
        /// <summary>The publications of this document.</summary>
        public ContractDocumentPublications Documents
        {
            get { return new ContractDocumentPublications(this); }
        }
    }
}
