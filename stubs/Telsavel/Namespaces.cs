// Stands in for the platform's service clients namespace that the request-for-termination file imports and uses nothing from yet.
// A namespace reaches other assemblies only with a type in it, hence the internal marker.
namespace Telsavel.Tender.Common.ServiceClients { internal static class NamespaceMarker { } }
// Stands in for the REST API service infrastructure namespace that the entity files import and use nothing from yet.
// A namespace reaches other assemblies only with a type in it, hence the internal markers.
namespace Telsavel.Tender.RestApiService.Infrastructure.Daos { internal static class NamespaceMarker { } }
// Stands in for the platform's model and business-logic libraries: the participant entity files import these namespaces and use nothing from them.
// A namespace reaches other assemblies only with a type in it, hence the internal markers.
namespace Telsavel.Models { internal static class NamespaceMarker { } }
namespace Telsavel.BLL { internal static class NamespaceMarker { } }
// Stands in for namespaces of the platform's web libraries that the project imports but takes no
// type from. A namespace reaches other assemblies only with a type in it, hence the markers.
namespace Telsavel.Web.WindowsServices.ServiceOperation { internal static class NamespaceMarker { } }
namespace Telsavel.Web.API.Contracts.Request.Users { internal static class NamespaceMarker { } }
namespace Telsavel.Web.API.Client { internal static class NamespaceMarker { } }
