// Stand-in for the REST API service's model library as the domain library names it
// (Rts.Tender.RestApiService.Models): the page of a list. It is the same model as the one the
// REST API client names (Telsavel.Tender.RestApiService.Models), hence derived from it.
namespace Rts.Tender.RestApiService.Models
{
	public class ObjectList<T> : Telsavel.Tender.RestApiService.Models.ObjectList<T>
	{
	}
}
