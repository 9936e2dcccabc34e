// Stands in for the namespaces of the EMP libraries that the project's files import: each holds an
// internal marker, so the using directives resolve; types the files call are added beside it.
namespace EMP.Core { internal static class NamespaceMarker { } }
