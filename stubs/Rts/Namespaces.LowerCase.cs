// Stands in for the namespaces of the rts libraries (lower-case root) that the project's files import: each holds an
// internal marker, so the using directives resolve; types the files call are added beside it.
namespace rts.Email { internal static class NamespaceMarker { } }
