// Stands in for the online control COM library: the signing file imports the namespace and uses nothing from it.
// A namespace reaches other assemblies only with a type in it, hence the internal markers.
namespace ONLINECONTROLLib { internal static class NamespaceMarker { } }
