// Stand-in for the REST API service's search filters as the domain library names them
// (Rts.Tender.RestApiService.Models.Filters). They are the same filters as the ones the REST API
// client takes (Telsavel.Tender.RestApiService.Models.Filters), hence derived from them, so a
// filter built here can be passed to the client.
namespace Rts.Tender.RestApiService.Models.Filters
{
	/// <summary>Federal law group of a procedure; the same values as the client's.</summary>
	public enum ProcedureGroupFilter
	{
		Fz44 = Telsavel.Tender.RestApiService.Models.Filters.ProcedureGroupFilter.Fz44,
		Fz223 = Telsavel.Tender.RestApiService.Models.Filters.ProcedureGroupFilter.Fz223,
		Commercial = Telsavel.Tender.RestApiService.Models.Filters.ProcedureGroupFilter.Commercial
	}

	public class ProcedureSearchFilter : Telsavel.Tender.RestApiService.Models.Filters.ProcedureSearchFilter { }
	public class CustomerProcedureSearchFilter : Telsavel.Tender.RestApiService.Models.Filters.CustomerProcedureSearchFilter { }
	public class ParticipantContractSearchFilter : Telsavel.Tender.RestApiService.Models.Filters.ParticipantContractSearchFilter { }
	public class CustomerContractSearchFilter : Telsavel.Tender.RestApiService.Models.Filters.CustomerContractSearchFilter { }
	public class ApplicationSearchFilter : Telsavel.Tender.RestApiService.Models.Filters.ApplicationSearchFilter { }
	public class ParticipantClarificationSearchFilter : Telsavel.Tender.RestApiService.Models.Filters.ParticipantClarificationSearchFilter { }
	public class CustomerClarificationSearchFilter : Telsavel.Tender.RestApiService.Models.Filters.CustomerClarificationSearchFilter { }
}
