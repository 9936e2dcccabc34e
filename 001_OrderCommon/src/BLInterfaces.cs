// The business-logic interfaces namespace: imported by the certificate constants, which use nothing from it yet.
namespace Order.BLInterfaces { internal static class NamespaceMarker { } }
