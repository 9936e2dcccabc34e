// Stands in for the signature model library's namespace that the entity files import and use nothing from yet.
// A namespace reaches other assemblies only with a type in it, hence the internal markers.
namespace Signature.Model { internal static class NamespaceMarker { } }
