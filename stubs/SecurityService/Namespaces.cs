// Stands in for the namespaces of the SecurityService libraries that the project's files import: each holds an
// internal marker, so the using directives resolve; types the files call are added beside it.
namespace SecurityService { internal static class NamespaceMarker { } }
namespace SecurityService.Client { internal static class NamespaceMarker { } }
namespace SecurityService.Client.ComplaintExecutionService { internal static class NamespaceMarker { } }
namespace SecurityService.Client.IntegrationServiceReference { internal static class NamespaceMarker { } }
namespace SecurityService.Client.LegislationServiceReference { internal static class NamespaceMarker { } }
namespace SecurityService.Client.SecurityServiceReference { internal static class NamespaceMarker { } }
namespace SecurityService.Client.UnloadServiceReference { internal static class NamespaceMarker { } }
namespace SecurityService.Contract { internal static class NamespaceMarker { } }
namespace SecurityService.Contract.ComplaintExecution { internal static class NamespaceMarker { } }
namespace SecurityService.Contract.ComplaintExecutionService.Dto.Request { internal static class NamespaceMarker { } }
