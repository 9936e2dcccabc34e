// Stands in for the platform's entity library namespaces (Entities, Entities.Indexes) that the stored queries import;
// nothing of them is used.
namespace Entities { internal static class NamespaceMarker { } }
namespace Entities.Indexes { internal static class NamespaceMarker { } }
