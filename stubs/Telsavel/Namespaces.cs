// Stands in for the platform's model and business-logic libraries: the participant entity files import these namespaces and use nothing from them.
// A namespace reaches other assemblies only with a type in it, hence the internal markers.
namespace Telsavel.Models { internal static class NamespaceMarker { } }
namespace Telsavel.BLL { internal static class NamespaceMarker { } }
