// Stands in for the REST API service's models (Rts.Tender.RestApiService.Models): the states by which the list of
// requests for contract termination is filtered, one for each status of a request.
namespace Rts.Tender.RestApiService.Models
{
	public enum EnumRequestForContractTerminationListState
	{
		Unsigned = 1,
		PassedToRegistration = 2,
		Modification = 3,
		Registered = 4,
		Cancelled = 5
	}
}
