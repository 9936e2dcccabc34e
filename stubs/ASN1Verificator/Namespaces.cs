// Stands in for the ASN.1 verification library: the signing file imports the namespace and uses nothing from it.
// A namespace reaches other assemblies only with a type in it, hence the internal markers.
namespace ASN1Verificator { internal static class NamespaceMarker { } }
