// Stand-in for the REST API service's model library as the domain library names it
// (Rts.Tender.RestApiService.Models): the list items and reference lists of the searches. They are
// the same models as the ones the REST API client names (Telsavel.Tender.RestApiService.Models),
// hence derived from them.
namespace Rts.Tender.RestApiService.Models
{
	public class ParticipantProcedureShort : Telsavel.Tender.RestApiService.Models.ParticipantProcedureShort { }
	public class CustomerProcedureShort : Telsavel.Tender.RestApiService.Models.CustomerProcedureShort { }
	public class ContractShort : Telsavel.Tender.RestApiService.Models.ContractShort { }
	public class ApplicationShort : Telsavel.Tender.RestApiService.Models.ApplicationShort { }
	public class ProcedureClarificationShort : Telsavel.Tender.RestApiService.Models.ProcedureClarificationShort { }

	public class Region : Telsavel.Tender.RestApiService.Models.Region { }
	public class Okpd : Telsavel.Tender.RestApiService.Models.Okpd { }
	public class Okdp : Telsavel.Tender.RestApiService.Models.Okdp { }
	public class ProcedureResponsiblePerson : Telsavel.Tender.RestApiService.Models.ProcedureResponsiblePerson { }
	public class ApplicationState : Telsavel.Tender.RestApiService.Models.ApplicationState { }
	public class ProcedureClarificationState : Telsavel.Tender.RestApiService.Models.ProcedureClarificationState { }
}
