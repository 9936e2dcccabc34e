// Stands in for the WCF utilities library's namespace that the entity files import and use nothing from yet.
// A namespace reaches other assemblies only with a type in it, hence the internal markers.
namespace WCF.Utils { internal static class NamespaceMarker { } }
