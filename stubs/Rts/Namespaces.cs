// Stands in for namespaces of the platform's Rts libraries that the project imports but takes no
// type from. A namespace reaches other assemblies only with a type in it, hence the markers.
namespace Rts.RestApiService.Models.SearchFilter { internal static class NamespaceMarker { } }
