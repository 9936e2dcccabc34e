// Stands in for the common library's namespaces that the entity files import and use nothing from yet.
// A namespace reaches other assemblies only with a type in it, hence the internal markers.
namespace Common { internal static class NamespaceMarker { } }
namespace Common.Config { internal static class NamespaceMarker { } }
