// Data transfer objects of the commands; the commands import the namespace before any type is
// placed in it.
namespace Order.Common.DTO { internal static class NamespaceMarker { } }
