// Query parts of the stored queries; the stored queries import the namespace before any type is
// placed in it.
namespace Order.Common.StoredQuery.Query { internal static class NamespaceMarker { } }
