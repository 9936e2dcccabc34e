// Stands in for the namespace of the Word COM wrapper library that the processor imports but
// takes no type from. A namespace reaches other assemblies only with a type in it, hence the
// marker.
namespace Word.Com { internal static class NamespaceMarker { } }
