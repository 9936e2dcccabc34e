// Namespaces of the project that some files import (or alias) while nothing in them is used yet; a namespace
// exists only with a type in it, hence the internal markers.
namespace Order.BLInterfaces { internal static class NamespaceMarker { } }
namespace Order.Common.MessageObject.Factories { internal static class NamespaceMarker { } }
namespace Order.Common.RequestObject.Factories { internal static class NamespaceMarker { } }
namespace Order.Common.Commands.DocumentFlowCommands { internal static class NamespaceMarker { } }
