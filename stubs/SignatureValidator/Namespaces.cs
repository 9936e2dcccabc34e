// Stands in for the signature validator library's namespaces that the entity files import and use nothing from yet.
// A namespace reaches other assemblies only with a type in it, hence the internal markers.
namespace SignatureValidator { internal static class NamespaceMarker { } }
namespace SignatureValidator.Result { internal static class NamespaceMarker { } }
