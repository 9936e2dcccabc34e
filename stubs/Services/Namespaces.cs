// Stands in for namespaces of the platform's service libraries that the project imports but takes
// no type from. A namespace reaches other assemblies only with a type in it, hence the markers.
namespace Services.Common.Dal { internal static class NamespaceMarker { } }
