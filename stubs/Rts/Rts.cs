// Stands in for the platform's Rts library: the entity files import its root namespace and use nothing from it yet.
// A namespace reaches other assemblies only with a type in it, hence the internal marker.
namespace Rts { internal static class NamespaceMarker { } }
