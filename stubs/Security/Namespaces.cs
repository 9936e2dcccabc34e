// Stands in for namespaces of the platform's security library that the project imports but takes
// no type from. A namespace reaches other assemblies only with a type in it, hence the markers.
namespace Security.Objects { internal static class NamespaceMarker { } }
