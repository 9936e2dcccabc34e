// Stands in for namespaces of the platform's web libraries that the project's files import without using
// anything from them; a namespace reaches other assemblies only with a type in it, hence the internal markers.
namespace TELSAVEL.Web.Common.Logging { internal static class NamespaceMarker { } }
