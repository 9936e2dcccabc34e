// Stands in for the namespaces of the infrastructure libraries that the project's files import: each holds an
// internal marker, so the using directives resolve; types the files call are added beside it.
namespace infrastructure.DataAccess { internal static class NamespaceMarker { } }
namespace infrastructure.DependencyInjection { internal static class NamespaceMarker { } }
namespace infrastructure.Logging { internal static class NamespaceMarker { } }
namespace infrastructure.Misc { internal static class NamespaceMarker { } }
