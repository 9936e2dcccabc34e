// Stands in for the platform services' namespaces that the entity files import and use nothing from yet.
// A namespace reaches other assemblies only with a type in it, hence the internal markers.
namespace Services.Common.Exceptions { internal static class NamespaceMarker { } }
namespace Services.Common.Model { internal static class NamespaceMarker { } }
namespace Services.CustomerEds.Common.Contracts { internal static class NamespaceMarker { } }
namespace Services.CustomerEds.Common.Model { internal static class NamespaceMarker { } }
// Stands in for namespaces of the platform's service libraries that the project's files import without using
// anything from them; a namespace reaches other assemblies only with a type in it, hence the internal markers.
namespace Services.Common.Contracts { internal static class NamespaceMarker { } }
// Stands in for namespaces of the platform's service libraries that the project imports but takes
// no type from. A namespace reaches other assemblies only with a type in it, hence the markers.
namespace Services.Common.Dal { internal static class NamespaceMarker { } }
