// Stands in for the SOAP extensions library's namespace that the entity files import and use nothing from yet.
// A namespace reaches other assemblies only with a type in it, hence the internal markers.
namespace Ranet.Soap.Extensions.Services { internal static class NamespaceMarker { } }
