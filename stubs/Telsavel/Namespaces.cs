// Stands in for the platform's service clients namespace that the request-for-termination file imports and uses nothing from yet.
// A namespace reaches other assemblies only with a type in it, hence the internal marker.
namespace Telsavel.Tender.Common.ServiceClients { internal static class NamespaceMarker { } }
