// Stands in for the namespaces of the RTS libraries (upper-case root) that the project's files import: each holds an
// internal marker, so the using directives resolve; types the files call are added beside it.
namespace RTS.Protocols.Document.Editor { internal static class NamespaceMarker { } }
namespace RTS.SignatureValidationService { internal static class NamespaceMarker { } }
namespace RTS.Web.Utils.Common { internal static class NamespaceMarker { } }
namespace RTS.Web.Utils.Extensions { internal static class NamespaceMarker { } }
namespace RTS.Web.Utils.Helpers { internal static class NamespaceMarker { } }
namespace RTS.Engine.Ro { internal static class NamespaceMarker { } }
