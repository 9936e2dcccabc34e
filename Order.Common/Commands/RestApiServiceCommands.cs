/*
 * Wraps calls to a REST API service as serializable ICommand objects of two kinds. Init-filter
 * commands fetch the option lists used to build search filters, keeping the first non-null answer
 * in a static cache per class, so later Get calls skip the request. Search commands take a filter,
 * send it inside a contract request through Executor, keep the whole response on Result and return
 * only its payload. Each static Get hands that payload back typed as the ObjectList of short items
 * it names. Nothing here clears a cache, so a cached list stays until the type is unloaded.
 */
using ORM.Engine;
using Rts.Tender.RestApiService.Models;
using Rts.Tender.RestApiService.Models.Filters;
using System;
using System.Collections.Generic;

namespace Order.Common.Commands
{
    /// <summary>
    /// Serves only as a container for the nested command and data types; it has no members of its
    /// own.
    /// </summary>
    public static class RestApiServiceCommands
    {
        /// <summary>
        /// Response envelope for the search commands: their Execute keeps the whole envelope and
        /// returns just Result.
        /// </summary>
        [Serializable]
        public class RestApiServiceCommandResult
        {
            /// <summary>
            /// Typed as Object, so the search commands' Get calls rely on this value being the
            /// ObjectList type each one names.
            /// </summary>
            public Object Result { get; set; }
            /// <summary>
            /// Error text is carried as a string rather than an Exception object; the search
            /// requests are always sent with this set to null.
            /// </summary>
            public string Exception { get; set; }
        }


        /// <summary>
        /// Option sets for the procedure search filters, returned whole by the procedure
        /// init-filter commands.
        /// </summary>
        [Serializable]
        public class ProcedureInitFilters
        {
            public string Exception { get; set; }
            public IEnumerable<ProcedureType> ProcedureTypes { get; set; }
            public IEnumerable<ProcedureState> ProcedureStates { get; set; }
            public IEnumerable<Industry> Industries { get; set; }
            public IEnumerable<Region> RussiaRegions { get; set; }
            public IEnumerable<Okpd> Okpd { get; set; }
            /// <summary>
            /// Each ProcedureGroupFilter value is paired with its display text.
            /// </summary>
            public IEnumerable<KeyValuePair<ProcedureGroupFilter, string>> FederalLaw { get; set; }
            /// <summary>
            /// Customer levels are keyed by a plain int, unlike FederalLaw, which uses an enum key.
            /// </summary>
            public IEnumerable<KeyValuePair<int, string>> CustomerLevel { get; set; }
            public IEnumerable<Okdp> Okdp { get; set; }
            public IEnumerable<ProcedureResponsiblePerson> Responsibles { get; set; }
        }

        [Serializable]
        public class GetCustomerProcedureInitFilters : ICommand
        {
            /// <summary>
            /// Static, so it is shared by every caller of this class and is never serialized with
            /// an instance, because serialization covers instance fields only.
            /// </summary>
            private static ProcedureInitFilters _cache;
            private ProcedureInitFilters _result;
            /// <summary>
            /// Because of ??, a null answer is not kept: if the first fetch yields null, the next
            /// Get runs the request again, and only the first non-null result is returned from then
            /// on.
            /// </summary>
            public static ProcedureInitFilters Get()
            {
                return _cache ?? (_cache = new GetCustomerProcedureInitFilters().Execute<ProcedureInitFilters>());
            }
            /// <summary>
            /// Holds what this instance's Execute stored; the static Get does not read it.
            /// </summary>
            public ProcedureInitFilters Result
            {
                get { return _result; }
                set { _result = value; }
            }

            /// <summary>
            /// Stores the response in _result and returns that same object, so Result and the
            /// return value match after a call.
            /// </summary>
            public object Execute()
            {
                return _result = Executor.Execute(new Contract.ProcedureInitFilters());
            }
        }
        /// <summary>
        /// Sends the same request as GetCustomerProcedureInitFilters but keeps its own static
        /// _cache, so the two classes fetch separately and may hold different snapshots.
        /// </summary>
        [Serializable]
        public class GetProcedureInitFilters : ICommand
        {
            private static ProcedureInitFilters _cache;
            private ProcedureInitFilters _result;
            public static ProcedureInitFilters Get()
            {
                return _cache ?? (_cache = new GetProcedureInitFilters().Execute<ProcedureInitFilters>());
            }
            public ProcedureInitFilters Result
            {
                get { return _result; }
                set { _result = value; }
            }

            public object Execute()
            {
                return _result = Executor.Execute(new Contract.ProcedureInitFilters());
            }
        }
        /// <summary>
        /// Searches procedures for the participant side using a ProcedureSearchFilter.
        /// </summary>
        [Serializable]
        public class GetParticipantProcedures : ICommand
        {
            private ProcedureSearchFilter _filter;
            private RestApiServiceCommandResult _result;
            /// <summary>
            /// Builds a fresh command with Filter set before Execute runs; there is no caching, so
            /// every call sends a request, and a null filter is passed through as it is.
            /// </summary>
            public static ObjectList<ParticipantProcedureShort> Get(ProcedureSearchFilter filter)
            {
                return new GetParticipantProcedures { Filter = filter }.Execute<ObjectList<ParticipantProcedureShort>>();
            }
            public ProcedureSearchFilter Filter
            {
                get { return _filter; }
                set { _filter = value; }
            }
            public RestApiServiceCommandResult Result
            {
                get { return _result; }
                set { _result = value; }
            }
            /// <summary>
            /// The request is built with Exception and Result set to null so only the filter
            /// carries data. The full response goes into _result and only its Result payload is
            /// returned, so any Exception text stays on the instance rather than being thrown here.
            /// </summary>
            public object Execute()
            {
                return (_result = Executor.Execute(new Contract.ParticipantProcedures { Exception = null, Filter = _filter, Result = null })).Result;
            }
        }

        /// <summary>
        /// Customer-side counterpart of GetParticipantProcedures, taking a
        /// CustomerProcedureSearchFilter and yielding CustomerProcedureShort items.
        /// </summary>
        [Serializable]
        public class GetCustomerProcedures : ICommand
        {
            private CustomerProcedureSearchFilter _filter;
            private RestApiServiceCommandResult _result;
            public static ObjectList<CustomerProcedureShort> Get(CustomerProcedureSearchFilter filter)
            {
                return new GetCustomerProcedures { Filter = filter }.Execute<ObjectList<CustomerProcedureShort>>();
            }
            public CustomerProcedureSearchFilter Filter
            {
                get { return _filter; }
                set { _filter = value; }
            }
            public RestApiServiceCommandResult Result
            {
                get { return _result; }
                set { _result = value; }
            }
            /// <summary>
            /// Same pattern as the participant search: empty request fields, whole response kept,
            /// payload returned.
            /// </summary>
            public object Execute()
            {
                return (_result = Executor.Execute(new Contract.CustomerProcedures
                {
                    Exception = null,
                    Filter = _filter,
                    Result = null
                })).Result;
            }
        }


        /// <summary>
        /// Option sets for the contract search filters: contract states, procedure states and
        /// federal-law groups.
        /// </summary>
        [Serializable]
        public class ContractInitFilters
        {
            public string Exception { get; set; }
            public IEnumerable<ContractState> ContractStates { get; set; }
            public IEnumerable<ProcedureState> ProcedureStates { get; set; }
            public IEnumerable<KeyValuePair<ProcedureGroupFilter, string>> FederalLaw { get; set; }
        }

        [Serializable]
        public class GetContractInitFilters : ICommand
        {
            /// <summary>
            /// Per-class static cache, filled by Get under the same first-non-null rule as the
            /// procedure init filters.
            /// </summary>
            private static ContractInitFilters _cache;
            private ProcedureInitFilters _result;
            /// <summary>
            /// Get relies on the generic Execute returning a ContractInitFilters on the first call;
            /// later calls return the cached object.
            /// </summary>
            public static ContractInitFilters Get()
            {
                return _cache ?? (_cache = new GetContractInitFilters().Execute<ContractInitFilters>());
            }
            public ProcedureInitFilters Result
            {
                get { return _result; }
                set { _result = value; }
            }
            /// <summary>
            /// Returns the executor's answer directly and does not store it in _result.
            /// </summary>
            public object Execute()
            {
                return Executor.Execute(new Contract.ContractInitFilters());
            }
        }

        /// <summary>
        /// Searches contracts for the participant side using a ParticipantContractSearchFilter.
        /// </summary>
        [Serializable]
        public class GetParticipantContract : ICommand
        {
            private ParticipantContractSearchFilter _filter;
            private RestApiServiceCommandResult _result;
            /// <summary>
            /// No cache; each call creates a command, sets Filter and sends a new request.
            /// </summary>
            public static ObjectList<ContractShort> Get(ParticipantContractSearchFilter filter)
            {
                return new GetParticipantContract { Filter = filter }.Execute<ObjectList<ContractShort>>();
            }
            public ParticipantContractSearchFilter Filter
            {
                get { return _filter; }
                set { _filter = value; }
            }
            public RestApiServiceCommandResult Result
            {
                get { return _result; }
                set { _result = value; }
            }
            /// <summary>
            /// Keeps the whole response in _result and returns only its Result payload.
            /// </summary>
            public object Execute()
            {
                return (_result = Executor.Execute(new Contract.ParticipantContract
                {
                    Exception = null,
                    Filter = _filter,
                    Result = null
                })).Result;
            }
        }

        /// <summary>
        /// Customer-side contract search; identical flow to GetParticipantContract apart from the
        /// filter type.
        /// </summary>
        [Serializable]
        public class GetCustomerContract : ICommand
        {
            private CustomerContractSearchFilter _filter;
            private RestApiServiceCommandResult _result;
            public static ObjectList<ContractShort> Get(CustomerContractSearchFilter filter)
            {
                return new GetCustomerContract { Filter = filter }.Execute<ObjectList<ContractShort>>();
            }
            public CustomerContractSearchFilter Filter
            {
                get { return _filter; }
                set { _filter = value; }
            }
            public RestApiServiceCommandResult Result
            {
                get { return _result; }
                set { _result = value; }
            }
            /// <summary>
            /// Request fields other than Filter are cleared before sending; only the payload is
            /// returned.
            /// </summary>
            public object Execute()
            {
                return (_result = Executor.Execute(new Contract.CustomerContract
                {
                    Exception = null,
                    Filter = _filter,
                    Result = null
                })).Result;
            }
        }


        /// <summary>
        /// Option sets for the application search filters, including procedure types and
        /// federal-law groups.
        /// </summary>
        [Serializable]
        public class ApplicationInitFilters
        {
            public string Exception { get; set; }
            public IEnumerable<ApplicationState> ApplicationStates { get; set; }
            public IEnumerable<ProcedureState> ProcedureStates { get; set; }
            public IEnumerable<ProcedureType> ProcedureTypes { get; set; }
            public IEnumerable<KeyValuePair<ProcedureGroupFilter, string>> FederalLaw { get; set; }
        }

        /// <summary>
        /// Cached init-filter command for applications, following the same pattern as the procedure
        /// version.
        /// </summary>
        [Serializable]
        public class GetApplicationInitFilters : ICommand
        {
            private static ApplicationInitFilters _cache;
            private ApplicationInitFilters _result;
            public static ApplicationInitFilters Get()
            {
                // The static _cache is set only when the fetched value is non-null, so a null
                // answer is fetched again on the next call.
                return _cache ?? (_cache = new GetApplicationInitFilters().Execute<ApplicationInitFilters>());
            }
            public ApplicationInitFilters Result
            {
                get { return _result; }
                set { _result = value; }
            }
            /// <summary>
            /// Assigns to _result before returning, so Result reflects the last fetch made by this
            /// instance.
            /// </summary>
            public object Execute()
            {
                return _result = Executor.Execute(new Contract.ApplicationInitFilters());
            }
        }

        /// <summary>
        /// Searches applications for the participant side; there is no customer-side application
        /// search among these commands.
        /// </summary>
        [Serializable]
        public class GetParticipantApplication : ICommand
        {
            private ApplicationSearchFilter _filter;
            private RestApiServiceCommandResult _result;
            /// <summary>
            /// Each call sends a new request with the given filter; results are never cached.
            /// </summary>
            public static ObjectList<ApplicationShort> Get(ApplicationSearchFilter filter)
            {
                return new GetParticipantApplication { Filter = filter }.Execute<ObjectList<ApplicationShort>>();
            }
            public ApplicationSearchFilter Filter
            {
                get { return _filter; }
                set { _filter = value; }
            }
            public RestApiServiceCommandResult Result
            {
                get { return _result; }
                set { _result = value; }
            }
            /// <summary>
            /// Only the response's Result payload is returned; the envelope stays on the instance's
            /// Result property.
            /// </summary>
            public object Execute()
            {
                return (_result = Executor.Execute(new Contract.ParticipantApplication
                {
                    Exception = null,
                    Filter = _filter,
                    Result = null
                })).Result;
            }
        }


        /// <summary>
        /// Option sets for the clarification filters: responsible persons and clarification states.
        /// </summary>
        [Serializable]
        public class ClarificationInitFilters
        {
            public string Exception { get; set; }
            public IEnumerable<ProcedureResponsiblePerson> Responsibles { get; set; }
            public IEnumerable<ProcedureClarificationState> ClarificationStates { get; set; }
        }

        /// <summary>
        /// Cached init-filter command for clarifications, with the static cache shared across all
        /// callers.
        /// </summary>
        [Serializable]
        public class GetClarificationInitFilters : ICommand
        {
            private static ClarificationInitFilters _cache;
            private ClarificationInitFilters _result;
            public static ClarificationInitFilters Get()
            {
                // Returns the cached object on every call after the first non-null fetch.
                return _cache ?? (_cache = new GetClarificationInitFilters().Execute<ClarificationInitFilters>());
            }
            public ClarificationInitFilters Result
            {
                get { return _result; }
                set { _result = value; }
            }

            /// <summary>
            /// Keeps the response in _result and returns the same object.
            /// </summary>
            public object Execute()
            {
                return _result = Executor.Execute(new Contract.ClarificationInitFilters());
            }
        }


        /// <summary>
        /// Searches clarifications for the participant side using a
        /// ParticipantClarificationSearchFilter.
        /// </summary>
        [Serializable]
        public class GetParticipantClarifications : ICommand
        {
            private ParticipantClarificationSearchFilter _filter;
            private RestApiServiceCommandResult _result;
            /// <summary>
            /// Each call creates a command and sends a request; the payload is cast to an
            /// ObjectList of ProcedureClarificationShort.
            /// </summary>
            public static ObjectList<ProcedureClarificationShort> Get(ParticipantClarificationSearchFilter filter)
            {
                return new GetParticipantClarifications { Filter = filter }.Execute<ObjectList<ProcedureClarificationShort>>();
            }
            public ParticipantClarificationSearchFilter Filter
            {
                get { return _filter; }
                set { _filter = value; }
            }
            public RestApiServiceCommandResult Result
            {
                get { return _result; }
                set { _result = value; }
            }
            /// <summary>
            /// Request Exception and Result are nulled, the whole response is stored, and only its
            /// payload is returned.
            /// </summary>
            public object Execute()
            {
                return (_result = Executor.Execute(new Contract.ParticipantClarifications
                {
                    Exception = null,
                    Filter = _filter,
                    Result = null
                })).Result;
            }
        }

        /// <summary>
        /// Customer-side clarification search; it shares the result item type with the participant
        /// search but takes CustomerClarificationSearchFilter.
        /// </summary>
        [Serializable]
        public class GetCustomerClarifications : ICommand
        {
            private CustomerClarificationSearchFilter _filter;
            private RestApiServiceCommandResult _result;
            /// <summary>
            /// Uncached; every call produces a new request with the supplied filter.
            /// </summary>
            public static ObjectList<ProcedureClarificationShort> Get(CustomerClarificationSearchFilter filter)
            {
                return new GetCustomerClarifications { Filter = filter }.Execute<ObjectList<ProcedureClarificationShort>>();
            }
            public CustomerClarificationSearchFilter Filter
            {
                get { return _filter; }
                set { _filter = value; }
            }
            public RestApiServiceCommandResult Result
            {
                get { return _result; }
                set { _result = value; }
            }
            /// <summary>
            /// Same flow as the other searches: the full envelope goes into _result and its Result
            /// payload is returned.
            /// </summary>
            public object Execute()
            {
                return (_result = Executor.Execute(new Contract.CustomerClarifications
                {
                    Exception = null,
                    Filter = _filter,
                    Result = null
                })).Result;
            }
        }
    }
}
