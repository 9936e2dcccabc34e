// Stands in for the protocol data library's namespaces that the entity files import and use nothing from yet.
// A namespace reaches other assemblies only with a type in it, hence the internal markers.
namespace Protocols.Common { internal static class NamespaceMarker { } }
namespace Protocols.Data.Common { internal static class NamespaceMarker { } }
namespace Protocols.Data.States { internal static class NamespaceMarker { } }
