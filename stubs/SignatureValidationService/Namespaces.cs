// Stands in for namespaces of the signature validation service's client library that the
// processors import but take no type from. A namespace reaches other assemblies only with a type
// in it, hence the markers.
namespace SignatureValidationService.Types.Response { internal static class NamespaceMarker { } }
namespace SignatureValidationService.Client { internal static class NamespaceMarker { } }
