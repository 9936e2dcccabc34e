// The namespace of the distribution (packaging) of the platform's parts; its types live outside this library.
namespace Order.Common.Distribution { internal static class NamespaceMarker { } }
