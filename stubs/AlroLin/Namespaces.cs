// Stands in for the AlroLin service libraries' namespaces that the entity files import and use nothing from yet.
// A namespace reaches other assemblies only with a type in it, hence the internal markers.
namespace AlroLin.Common { internal static class NamespaceMarker { } }
namespace AlroLin.Common.Config { internal static class NamespaceMarker { } }
namespace AlroLin.OrderService.NPESwitcher { internal static class NamespaceMarker { } }
namespace AlroLin.Services.Common.Util.CustomManagedOpenSsl { internal static class NamespaceMarker { } }
