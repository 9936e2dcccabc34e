// Stands in for the REST API service's generated service reference namespace that the entity files import and use nothing from yet.
// A namespace reaches other assemblies only with a type in it, hence the internal markers.
namespace RestApiService.Client.RestApiServiceReference { internal static class NamespaceMarker { } }
