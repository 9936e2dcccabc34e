// Background tasks; the notification processing imports the namespace before any type is placed
// in it.
namespace Order.Common.Task { internal static class NamespaceMarker { } }
namespace Order.Common.Task.Common { internal static class NamespaceMarker { } }
