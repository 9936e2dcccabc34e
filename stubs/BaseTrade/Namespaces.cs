// Stands in for the namespaces of the BaseTrade libraries that the project's files import: each holds an
// internal marker, so the using directives resolve; types the files call are added beside it.
namespace BaseTrade.Contracts.Tender.Common { internal static class NamespaceMarker { } }
namespace BaseTrade.Public.Common { internal static class NamespaceMarker { } }
namespace BaseTrade.Public.CommonServices.Clients { internal static class NamespaceMarker { } }
namespace BaseTrade.Public.CommonServices.Common.Models { internal static class NamespaceMarker { } }
namespace BaseTrade.Public.CommonServices.Contracts { internal static class NamespaceMarker { } }
namespace BaseTrade.Public.CommonServices.Contracts.Messages.WithAttributes.Request { internal static class NamespaceMarker { } }
namespace BaseTrade.Public.CommonServices.Contracts.Personal { internal static class NamespaceMarker { } }
namespace BaseTrade.Public.CommonServices.Infrastructures.Localization.Services { internal static class NamespaceMarker { } }
namespace BaseTrade.Public.CommonServices.Utils { internal static class NamespaceMarker { } }
namespace BaseTrade.Public.Cryptography.Message { internal static class NamespaceMarker { } }
