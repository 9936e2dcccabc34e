// Namespaces of the platform's Rts library that the project imports but uses nothing from.
namespace Rts.Common { internal static class NamespaceMarker { } }
