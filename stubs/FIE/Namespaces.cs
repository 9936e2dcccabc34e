// Stands in for namespaces of the platform's FIE library that the project imports but takes no
// type from. A namespace reaches other assemblies only with a type in it, hence the markers.
namespace FIE.Common { internal static class NamespaceMarker { } }
