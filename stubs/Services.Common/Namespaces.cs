// Stands in for the platform's time stamp service client: the signing file imports the namespace and uses
// nothing from it. A namespace reaches other assemblies only with a type in it, hence the internal marker.
namespace Services.Common.TimeStampService { internal static class NamespaceMarker { } }
