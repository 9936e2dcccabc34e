// Interface components of the site; the entities import the namespace before any type is placed
// in it.
namespace Order.Common.Components { internal static class NamespaceMarker { } }
