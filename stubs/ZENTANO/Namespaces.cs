// Stands in for the namespaces of the ZENTANO libraries that the project's files import: each holds an
// internal marker, so the using directives resolve; types the files call are added beside it.
namespace ZENTANO.Billing.Common.Extensions { internal static class NamespaceMarker { } }
namespace ZENTANO.Common.Config { internal static class NamespaceMarker { } }
namespace ZENTANO.Common.Config.Util.Extensions { internal static class NamespaceMarker { } }
namespace ZENTANO.Common.Documents { internal static class NamespaceMarker { } }
namespace ZENTANO.Common.Documents.Generating.WordDocuments.Wcf { internal static class NamespaceMarker { } }
namespace ZENTANO.Common.Extensions { internal static class NamespaceMarker { } }
namespace ZENTANO.Common.Extentions.Basic { internal static class NamespaceMarker { } }
namespace ZENTANO.Common.Region.GeoIdentification { internal static class NamespaceMarker { } }
namespace ZENTANO.Data.Common { internal static class NamespaceMarker { } }
namespace ZENTANO.Metadata.Process { internal static class NamespaceMarker { } }
namespace ZENTANOTenderWpf4.DataLib.Secondary { internal static class NamespaceMarker { } }
