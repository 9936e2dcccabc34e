// Stands in for the 44-FZ common library's namespace that the entity files import and use nothing from yet.
// A namespace reaches other assemblies only with a type in it, hence the internal markers.
namespace Fz44.Common { internal static class NamespaceMarker { } }
