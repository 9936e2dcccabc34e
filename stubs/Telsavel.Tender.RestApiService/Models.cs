// Stand-in for the REST API service's model library (Telsavel.Tender.RestApiService.Models):
// the types that RestApiService.Client names.
using System.Collections.Generic;

namespace Telsavel.Tender.RestApiService.Models
{
	public class ObjectList<T>
	{
		public List<T> Items { get; set; }
		public int TotalCount { get; set; }
	}

	public enum ProcedureStatesContext
	{
		Default = 0
	}

	public class ProcedureType { }
	public class ProcedureState { }
	public class Country { }
	public class Region { }
	public class Industry { }
	public class Okdp { }
	public class Okpd { }
	public class ProcedureResponsiblePerson { }
	public class ContractState { }
	public class ApplicationState { }
	public class ProcedureClarificationState { }
	public class CustomerRole { }
	public class ParticipantType { }
	public class ParticipantProcedureShort { }
	public class CustomerProcedureShort { }
	public class ProcedureReference { }
	public class ContractShort { }
	public class ApplicationShort { }
	public class CustomerShort { }
	public class ProcedureClarificationShort { }
}

namespace Telsavel.Tender.RestApiService.Models.Filters
{
	public enum ProcedureGroupFilter { }
	public enum AccreditationStateFilter { }

	public class ProcedureSearchFilter { }
	public class CustomerProcedureSearchFilter { }
	public class ParticipantContractSearchFilter { }
	public class CustomerContractSearchFilter { }
	public class ApplicationSearchFilter { }
	public class CustomerSearchFilter { }
	public class ParticipantClarificationSearchFilter { }
	public class CustomerClarificationSearchFilter { }
	public class ParticipantSearchFilter { }
}
