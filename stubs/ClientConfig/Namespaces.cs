// Stands in for the namespace of the platform's client configuration library that DocumentFile imports; it
// holds an internal marker, so the using directive resolves.
namespace ClientConfig { internal static class NamespaceMarker { } }
