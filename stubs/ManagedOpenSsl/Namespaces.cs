// Stands in for the OpenSSL wrapper library: the user and signing files import these namespaces and use nothing from them.
// A namespace reaches other assemblies only with a type in it, hence the internal markers.
namespace ManagedOpenSsl { internal static class NamespaceMarker { } }
namespace ManagedOpenSsl.Core { internal static class NamespaceMarker { } }
