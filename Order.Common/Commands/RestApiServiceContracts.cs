using Rts.Tender.RestApiService.Models.Filters;
using System;

namespace Order.Common.Commands.Contract
{
    // The service contracts of the REST API searches that RestApiServiceCommands run through the
    // Executor: each one carries the request (the filter) and comes back from the handler that the
    // host registers for it with the result or the error text filled in.

    /// <summary>Lookups for the procedure search filters.</summary>
    [Serializable]
    public class ProcedureInitFilters : RestApiServiceCommands.ProcedureInitFilters { }

    /// <summary>Lookups for the contract search filters.</summary>
    [Serializable]
    public class ContractInitFilters : RestApiServiceCommands.ContractInitFilters { }

    /// <summary>Lookups for the application search filters.</summary>
    [Serializable]
    public class ApplicationInitFilters : RestApiServiceCommands.ApplicationInitFilters { }

    /// <summary>Lookups for the clarification search filters.</summary>
    [Serializable]
    public class ClarificationInitFilters : RestApiServiceCommands.ClarificationInitFilters { }

    /// <summary>Procedure search for a participant.</summary>
    [Serializable]
    public class ParticipantProcedures : RestApiServiceCommands.RestApiServiceCommandResult
    {
        public ProcedureSearchFilter Filter { get; set; }
    }

    /// <summary>Procedure search for a customer.</summary>
    [Serializable]
    public class CustomerProcedures : RestApiServiceCommands.RestApiServiceCommandResult
    {
        public CustomerProcedureSearchFilter Filter { get; set; }
    }

    /// <summary>Contract search for a participant.</summary>
    [Serializable]
    public class ParticipantContract : RestApiServiceCommands.RestApiServiceCommandResult
    {
        public ParticipantContractSearchFilter Filter { get; set; }
    }

    /// <summary>Contract search for a customer.</summary>
    [Serializable]
    public class CustomerContract : RestApiServiceCommands.RestApiServiceCommandResult
    {
        public CustomerContractSearchFilter Filter { get; set; }
    }

    /// <summary>Application search for a participant.</summary>
    [Serializable]
    public class ParticipantApplication : RestApiServiceCommands.RestApiServiceCommandResult
    {
        public ApplicationSearchFilter Filter { get; set; }
    }

    /// <summary>Clarification search for a participant.</summary>
    [Serializable]
    public class ParticipantClarifications : RestApiServiceCommands.RestApiServiceCommandResult
    {
        public ParticipantClarificationSearchFilter Filter { get; set; }
    }

    /// <summary>Clarification search for a customer.</summary>
    [Serializable]
    public class CustomerClarifications : RestApiServiceCommands.RestApiServiceCommandResult
    {
        public CustomerClarificationSearchFilter Filter { get; set; }
    }
}
