// Stands in for the signature validation service contract's sub-namespaces that the entity files import and use nothing from yet.
// A namespace reaches other assemblies only with a type in it, hence the internal markers.
namespace SignatureValidationService.Contract.Interfaces { internal static class NamespaceMarker { } }
namespace SignatureValidationService.Contract.Model { internal static class NamespaceMarker { } }
