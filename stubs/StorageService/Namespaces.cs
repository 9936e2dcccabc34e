// Stands in for the namespaces of the StorageService libraries that the project's files import: each holds an
// internal marker, so the using directives resolve; types the files call are added beside it.
namespace StorageService.Client.Extensions { internal static class NamespaceMarker { } }
