// Namespaces of Order.Common that the procedure files import and that hold nothing they use yet.
// A namespace reaches other assemblies only with a type in it, hence the internal markers.
namespace Order.Common.Lots { internal static class NamespaceMarker { } }
namespace Order.Common.OrderServices { internal static class NamespaceMarker { } }
namespace Order.Constant { internal static class NamespaceMarker { } }
