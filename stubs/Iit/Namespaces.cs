// Stands in for the IIT crypto library's utilities: the signing file imports the namespace and uses nothing from it.
// A namespace reaches other assemblies only with a type in it, hence the internal markers.
namespace Iit.Util { internal static class NamespaceMarker { } }
