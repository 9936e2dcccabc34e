// Stands in for namespaces of the platform's web libraries that the project imports but takes no
// type from. A namespace reaches other assemblies only with a type in it, hence the markers.
namespace Telsavel.Web.WindowsServices.ServiceOperation { internal static class NamespaceMarker { } }
namespace Telsavel.Web.API.Contracts.Request.Users { internal static class NamespaceMarker { } }
namespace Telsavel.Web.API.Client { internal static class NamespaceMarker { } }
