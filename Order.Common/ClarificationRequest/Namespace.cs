// Clarification requests; the entities import the namespace before any type is placed in it.
namespace Order.Common.ClarificationRequest { internal static class NamespaceMarker { } }
