// Stands in for the signature validation service contract's sub-namespaces that the entity files import and use nothing from yet.
// A namespace reaches other assemblies only with a type in it, hence the internal markers.
namespace SignatureValidationService.Contract.Interfaces { internal static class NamespaceMarker { } }
namespace SignatureValidationService.Contract.Model { internal static class NamespaceMarker { } }
// Stands in for namespaces of the signature validation service's client library that the
// processors import but take no type from. A namespace reaches other assemblies only with a type
// in it, hence the markers.
namespace SignatureValidationService.Types.Response { internal static class NamespaceMarker { } }
namespace SignatureValidationService.Client { internal static class NamespaceMarker { } }
