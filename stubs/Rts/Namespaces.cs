// Stands in for the Rts REST API contracts namespace that the entity files import and use nothing from yet.
// A namespace reaches other assemblies only with a type in it, hence the internal marker.
namespace Rts.RestApiContracts { internal static class NamespaceMarker { } }
// Stands in for namespaces of the platform's Rts libraries that the project's files import (or alias) without
// using anything from them; a namespace reaches other assemblies only with a type in it, hence the markers.
namespace Rts.Informer.Common.TestML { internal static class NamespaceMarker { } }
// Namespaces of the platform's Rts library that the project imports but uses nothing from.
namespace Rts.Common { internal static class NamespaceMarker { } }
// Stands in for the namespaces of the Rts libraries that the project's files import: each holds an
// internal marker, so the using directives resolve; types the files call are added beside it.
namespace Rts.BussinesLogic { internal static class NamespaceMarker { } }
namespace Rts.Collections.Concurrent { internal static class NamespaceMarker { } }
namespace Rts.Common { internal static class NamespaceMarker { } }
namespace Rts.Common.Models { internal static class NamespaceMarker { } }
namespace Rts.Extensions { internal static class NamespaceMarker { } }
namespace Rts.Field.Attributes { internal static class NamespaceMarker { } }
namespace Rts.RestApiContracts { internal static class NamespaceMarker { } }
namespace Rts.RestApiService.Models.SearchFilter { internal static class NamespaceMarker { } }
namespace Rts.Service.Security.Invoker { internal static class NamespaceMarker { } }
namespace Rts.Tender { internal static class NamespaceMarker { } }
namespace Rts.Tender.Common.Domain { internal static class NamespaceMarker { } }
namespace Rts.Tender.CommonServices.Notifications { internal static class NamespaceMarker { } }
namespace Rts.Tender.ContractService.Common.Config { internal static class NamespaceMarker { } }
namespace Rts.Tender.DataServices.WithDebug { internal static class NamespaceMarker { } }
namespace Rts.Tender.RestApiService.Common.ApiHelpers { internal static class NamespaceMarker { } }
namespace Rts.Tender.RestApiService.Contracts.Clients { internal static class NamespaceMarker { } }
namespace Rts.Tender.RestApiService.Contracts.Notifications { internal static class NamespaceMarker { } }
namespace Rts.Tender.RestApiService.Contracts.Notifications.v2 { internal static class NamespaceMarker { } }
namespace Rts.Tender.RestApiService.Models.ClarificationRequest { internal static class NamespaceMarker { } }
namespace Rts.Tender.RestApiService.Models.Filters { internal static class NamespaceMarker { } }
namespace Rts.Tender.RestApiService.Models.Users { internal static class NamespaceMarker { } }
namespace Rts.Web.Classes { internal static class NamespaceMarker { } }
namespace Rts.Web.Classes.Security { internal static class NamespaceMarker { } }
namespace Rts.Web.ClientReports.ReportServices { internal static class NamespaceMarker { } }
namespace Rts.Web.ServiceProxy { internal static class NamespaceMarker { } }
namespace Rts.Web.ServiceProxy.RestApiService.Client { internal static class NamespaceMarker { } }
namespace Rts.Web.ServiceProxy.RestApiService.Client.Notification { internal static class NamespaceMarker { } }
// Stands in for namespaces of the platform's Rts libraries that the project imports but takes no
// type from. A namespace reaches other assemblies only with a type in it, hence the markers.
namespace Rts.RestApiService.Models.SearchFilter { internal static class NamespaceMarker { } }
