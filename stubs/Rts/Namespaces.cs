// Stands in for the platform's Rts extension library: the certificate template file imports the namespace and
// uses nothing from it. A namespace reaches other assemblies only with a type in it, hence the internal marker.
namespace Rts.Extensions { internal static class NamespaceMarker { } }
