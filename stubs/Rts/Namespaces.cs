// Stands in for the Rts REST API contracts namespace that the entity files import and use nothing from yet.
// A namespace reaches other assemblies only with a type in it, hence the internal marker.
namespace Rts.RestApiContracts { internal static class NamespaceMarker { } }
