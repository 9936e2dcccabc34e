// Stands in for the order service's remote client (AlroLin.Services.Common): document drafts placed with it and
// the documents placed from them are kept in memory, in one store shared by all clients.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AlroLin.Services.Common
{
    public enum LocationAction
    {
        PRIVATE_OFFICE
    }

    /// <summary>Document type of the draft's owner.</summary>
    public class OwnerDoc
    {
        public OwnerDoc(string typeName) { TypeName = typeName; }
        public string TypeName { get; }
    }

    /// <summary>An object of the order system the document belongs to.</summary>
    public class SyncObject
    {
        public int Id { get; set; }
        public object Type { get; set; }
    }

    /// <summary>An integration document of the draft: its XML content, action type and where it is shown.</summary>
    public class PlaceIntegrationAction
    {
        public string Content { get; set; }
        public string Type { get; set; }
        public LocationAction Location { get; set; }
    }

    public class PlaceDocumentDraftParams
    {
        public OwnerDoc Type { get; set; }
        public string Schema { get; set; }
        public string Title { get; set; }
        public int SchemeVersion { get; set; }
        public int XmlDocumentCreatorId { get; set; }
        public SyncObject ContractId { get; set; }
        public PlaceIntegrationAction[] IntegrationDocuments { get; set; }
    }

    public class OrderActions
    {
        private static readonly Dictionary<int, PlaceDocumentDraftParams> _drafts = new Dictionary<int, PlaceDocumentDraftParams>();
        private static readonly List<int> _placed = new List<int>();

        /// <summary>Drafts by ID.</summary>
        public static IReadOnlyDictionary<int, PlaceDocumentDraftParams> Drafts { get { lock (_drafts) return new Dictionary<int, PlaceDocumentDraftParams>(_drafts); } }

        /// <summary>IDs of the placed drafts, in the order placed.</summary>
        public static IReadOnlyList<int> Placed { get { lock (_drafts) return _placed.ToArray(); } }

        /// <summary>Keeps the draft and gives it the next ID.</summary>
        public Task<int> PlaceDocumentDraft(PlaceDocumentDraftParams draft)
        {
            lock (_drafts)
            {
                var id = _drafts.Count + 1;
                _drafts[id] = draft;
                return Task.FromResult(id);
            }
        }

        /// <summary>Places a kept draft; an unknown ID throws.</summary>
        public void PlaceDocument(int draftId)
        {
            lock (_drafts)
            {
                if (!_drafts.ContainsKey(draftId))
                    throw new InvalidOperationException("No document draft " + draftId);
                _placed.Add(draftId);
            }
        }
    }

    public class RemoteServices : IDisposable
    {
        public OrderActions OrderActions { get; } = new OrderActions();

        public void Dispose()
        {
        }
    }
}
