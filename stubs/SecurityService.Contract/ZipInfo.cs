// Stand-in for the data contracts of the platform's unload service (SecurityService.Contract):
// the archive description and the document model sent with an unload request.
using System;
using System.Collections.Generic;

namespace SecurityService.Contract
{
    /// <summary>Who the archive is made for and what goes in it.</summary>
    [Serializable]
    public class ZipInfo
    {
        public int UserId { get; set; }
        public string UserFullName { get; set; }
        public string PurchaseNumber { get; set; }
        public bool IncludeReference { get; set; }
    }

    /// <summary>A purchase document with the documents it refers to.</summary>
    [Serializable]
    public class EntireDocumentModel
    {
        public int EntireId { get; set; }
        public List<ProjectDocumentReference> ProjectDocuments { get; set; }
    }

    /// <summary>A reference from a document to another one.</summary>
    [Serializable]
    public class ProjectDocumentReference
    {
        public int RefId { get; set; }
    }
}
