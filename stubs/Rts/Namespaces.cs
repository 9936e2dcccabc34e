// Stands in for the Rts REST API contracts namespace that the entity files import and use nothing from yet.
// A namespace reaches other assemblies only with a type in it, hence the internal marker.
namespace Rts.RestApiContracts { internal static class NamespaceMarker { } }
// Stands in for namespaces of the platform's Rts libraries that the project's files import (or alias) without
// using anything from them; a namespace reaches other assemblies only with a type in it, hence the markers.
namespace Rts.Informer.Common.TestML { internal static class NamespaceMarker { } }
// Namespaces of the platform's Rts library that the project imports but uses nothing from.
namespace Rts.Common { internal static class NamespaceMarker { } }
