// The namespace of the project's extension methods; the entity files that import it use nothing from it yet.
namespace Order.Common.Extensions { internal static class NamespaceMarker { } }
