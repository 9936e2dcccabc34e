// Stand-in for the REST API service's model library (Telsavel.Tender.RestApiService.Models):
// the types that RestApiService.Client names.
using System.Collections.Generic;
using Telsavel.Tender.RestApiService.Models.Filters;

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

	/// <summary>An item of a reference list.</summary>
	public class DicItem
	{
		public int Id { get; set; }
		public string Name { get; set; }
	}

	public class ProcedureType : DicItem { }
	public class ProcedureState : DicItem { }
	public class Country : DicItem { }
	public class Region : DicItem { }
	public class Industry : DicItem { }
	public class Okdp : DicItem { }
	public class Okpd : DicItem { }
	public class ProcedureResponsiblePerson : DicItem { }
	public class ContractState : DicItem { }
	public class ApplicationState : DicItem { }
	public class ProcedureClarificationState : DicItem { }
	public class CustomerRole : DicItem { }
	public class ParticipantType : DicItem { }

	public class ProcedureShort
	{
		public int Id { get; set; }
		public string Number { get; set; }
		public string Name { get; set; }
		public int StateId { get; set; }
		public ProcedureGroupFilter FederalLaw { get; set; }
	}
	public class ParticipantProcedureShort : ProcedureShort { }
	public class CustomerProcedureShort : ProcedureShort { }

	public class ProcedureReference
	{
		public int Id { get; set; }
		public string Number { get; set; }
	}

	public class ContractShort
	{
		public int Id { get; set; }
		public string Number { get; set; }
		public int StateId { get; set; }
	}

	public class ApplicationShort
	{
		public int Id { get; set; }
		public string ProcedureNumber { get; set; }
		public int StateId { get; set; }
	}

	public class ProcedureClarificationShort
	{
		public int Id { get; set; }
		public string ProcedureNumber { get; set; }
		public int StateId { get; set; }
	}

	public class CustomerShort
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string Inn { get; set; }
		public int Level { get; set; }
	}

	public class ParticipantShort
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string Inn { get; set; }
		public AccreditationStateFilter AccreditationState { get; set; }
	}
}

namespace Telsavel.Tender.RestApiService.Models.Filters
{
	public enum ProcedureGroupFilter
	{
		Fz44 = 1,
		Fz223 = 2,
		Commercial = 3
	}

	public enum AccreditationStateFilter
	{
		Accredited = 1,
		NotAccredited = 2
	}

	/// <summary>
	/// A page of a list: PageNumber counts from 1; PageSize 0 asks for the whole list. The other
	/// fields of a filter, when set, keep the items whose field of the same name matches.
	/// </summary>
	public class SearchFilter
	{
		public int PageNumber { get; set; }
		public int PageSize { get; set; }
	}

	public class ProcedureSearchFilter : SearchFilter
	{
		public string Number { get; set; }
		public string Name { get; set; }
		public int? StateId { get; set; }
		public ProcedureGroupFilter? FederalLaw { get; set; }
	}
	public class CustomerProcedureSearchFilter : ProcedureSearchFilter { }

	public class ContractSearchFilter : SearchFilter
	{
		public string Number { get; set; }
		public int? StateId { get; set; }
	}
	public class ParticipantContractSearchFilter : ContractSearchFilter { }
	public class CustomerContractSearchFilter : ContractSearchFilter { }

	public class ApplicationSearchFilter : SearchFilter
	{
		public string ProcedureNumber { get; set; }
		public int? StateId { get; set; }
	}

	public class ClarificationSearchFilter : SearchFilter
	{
		public string ProcedureNumber { get; set; }
		public int? StateId { get; set; }
	}
	public class ParticipantClarificationSearchFilter : ClarificationSearchFilter { }
	public class CustomerClarificationSearchFilter : ClarificationSearchFilter { }

	public class CustomerSearchFilter : SearchFilter
	{
		public string Name { get; set; }
		public string Inn { get; set; }
		public int? Level { get; set; }
	}

	public class ParticipantSearchFilter : SearchFilter
	{
		public string Name { get; set; }
		public string Inn { get; set; }
		public AccreditationStateFilter? AccreditationState { get; set; }
	}
}
