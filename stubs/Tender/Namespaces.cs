// Stands in for a namespace of the platform's tender library that the protocol generator imports without using
// anything from it; a namespace reaches other assemblies only with a type in it, hence the internal marker.
namespace Tender.Public.Common { internal static class NamespaceMarker { } }
