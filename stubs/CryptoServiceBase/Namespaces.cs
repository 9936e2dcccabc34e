// Stands in for the crypto service base library: the signing file imports the namespace and uses nothing from it.
// A namespace reaches other assemblies only with a type in it, hence the internal markers.
namespace CryptoServiceBase { internal static class NamespaceMarker { } }
