// Stands in for the REST API's folder model (Rts.Tender.RestApiService.Models.CreateFolderModel), named in a using
// alias only; nothing of it is called yet.
namespace Rts.Tender.RestApiService.Models
{
	public class CreateFolderModel { }
}
