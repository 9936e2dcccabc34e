// Stands in for a namespace of the platform's procedure library that the contract queries import without using
// anything from it; a namespace reaches other assemblies only with a type in it, hence the internal marker.
// (Inside the Order.* namespaces the name Reduction still means the entity Order.Common.Reduction.)
namespace Reduction.Common.StoredQuery { internal static class NamespaceMarker { } }
