// Stands in for platform types that the project's files only name in using aliases: the site configuration's
// settings (RTS.Web.Utils.RtsConfig.ConfigSettings), the realty trade reduction (Rts.RealtyTradeData.Reduction), the
// informer's test markup (Rts.Informer.Common.TestML) and the REST API's folder model
// (Rts.Tender.RestApiService.Models.CreateFolderModel). Nothing of them is called yet.
namespace RTS.Web.Utils.RtsConfig
{
	public class ConfigSettings { }
}

namespace Rts.RealtyTradeData
{
	public class Reduction { }
}

namespace Rts.Informer.Common
{
	public class TestML { }
}

namespace Rts.Tender.RestApiService.Models
{
	public class CreateFolderModel { }
}
