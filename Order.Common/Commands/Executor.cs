using System;
using System.Collections.Concurrent;
using Newtonsoft.Json;
using RestApiService.Client;
using Rts.Tender.RestApiService.Models;
using Search = Telsavel.Tender.RestApiService.Models.Filters;

namespace Order.Common.Commands
{
    /// <summary>
    /// Runs a service contract: the contract object carries the request and comes back with its
    /// result (or the error text) filled in by the handler registered for its type by the host
    /// that serves it.
    /// </summary>
    public static class Executor
    {
        private static readonly ConcurrentDictionary<Type, Func<object, object>> _handlers = new ConcurrentDictionary<Type, Func<object, object>>();

        /// <summary>
        /// The REST API searches go to the REST API service through its client, as the user the
        /// current thread runs under; their filters and lists are the client's models under the
        /// names of the domain library. The lookups of their filters are the client's reference lists.
        /// </summary>
        static Executor()
        {
            RegisterSearch<Contract.ParticipantProcedures, ObjectList<ParticipantProcedureShort>>((contract, login) =>
                RestApiServiceClient.GetProceduresForParticipants(RestApiServiceClient.GetAuthorizationStringForParticipant(login), Convert<Search.ProcedureSearchFilter>(contract.Filter)));
            RegisterSearch<Contract.CustomerProcedures, ObjectList<CustomerProcedureShort>>((contract, login) =>
                RestApiServiceClient.GetProceduresForCustomer(RestApiServiceClient.GetAuthorizationStringForCustomer(login), Convert<Search.CustomerProcedureSearchFilter>(contract.Filter)));
            RegisterSearch<Contract.ParticipantContract, ObjectList<ContractShort>>((contract, login) =>
                RestApiServiceClient.GetContractsForParticipants(login, Convert<Search.ParticipantContractSearchFilter>(contract.Filter)));
            RegisterSearch<Contract.CustomerContract, ObjectList<ContractShort>>((contract, login) =>
                RestApiServiceClient.GetContractsForCustomers(login, Convert<Search.CustomerContractSearchFilter>(contract.Filter)));
            RegisterSearch<Contract.ParticipantApplication, ObjectList<ApplicationShort>>((contract, login) =>
                RestApiServiceClient.GetApplicationForParticipant(login, Convert<Search.ApplicationSearchFilter>(contract.Filter)));
            RegisterSearch<Contract.ParticipantClarifications, ObjectList<ProcedureClarificationShort>>((contract, login) =>
                RestApiServiceClient.GetClarificationForParticipant(login, Convert<Search.ParticipantClarificationSearchFilter>(contract.Filter)));
            RegisterSearch<Contract.CustomerClarifications, ObjectList<ProcedureClarificationShort>>((contract, login) =>
                RestApiServiceClient.GetClarificationForCustomer(login, Convert<Search.CustomerClarificationSearchFilter>(contract.Filter)));

            RegisterInitFilters<Contract.ProcedureInitFilters>((contract, login) => Populate(contract, new
            {
                ProcedureTypes = RestApiServiceClient.GetDicProcedureTypes(login),
                ProcedureStates = RestApiServiceClient.GetDicProcedureStates(login),
                Industries = RestApiServiceClient.GetDicIndustries(login),
                RussiaRegions = RestApiServiceClient.GetDicRussiaRegions(login),
                Okpd = RestApiServiceClient.GetDicOkpd(login),
                FederalLaw = RestApiServiceClient.DicFederalLaw.Value,
                CustomerLevel = RestApiServiceClient.DicCustomerLevel.Value,
                Okdp = RestApiServiceClient.GetDicOkdp(login),
                Responsibles = RestApiServiceClient.GetDicСustomerResponsibles(login)
            }), (contract, error) => contract.Exception = error);
            RegisterInitFilters<Contract.ContractInitFilters>((contract, login) => Populate(contract, new
            {
                ContractStates = RestApiServiceClient.GetDicContractStates(login),
                ProcedureStates = RestApiServiceClient.GetDicProcedureStates(login),
                FederalLaw = RestApiServiceClient.DicFederalLaw.Value
            }), (contract, error) => contract.Exception = error);
            RegisterInitFilters<Contract.ApplicationInitFilters>((contract, login) => Populate(contract, new
            {
                ApplicationStates = RestApiServiceClient.GetDicApplicationStates(login),
                ProcedureStates = RestApiServiceClient.GetDicProcedureStates(login),
                ProcedureTypes = RestApiServiceClient.GetDicProcedureTypes(login),
                FederalLaw = RestApiServiceClient.DicFederalLaw.Value
            }), (contract, error) => contract.Exception = error);
            RegisterInitFilters<Contract.ClarificationInitFilters>((contract, login) => Populate(contract, new
            {
                Responsibles = RestApiServiceClient.GetDicСustomerResponsibles(login),
                ClarificationStates = RestApiServiceClient.GetDicClarificationStates(login)
            }), (contract, error) => contract.Exception = error);
        }

        /// <summary>
        /// Registers the lookups of a search's filters: the client's reference lists fill the
        /// contract, or the error's text goes to its Exception.
        /// </summary>
        private static void RegisterInitFilters<T>(Action<T, string> fill, Action<T, string> fail) where T : class
        {
            Register<T>(contract =>
            {
                try
                {
                    fill(contract, OrderManager.GetCurrentContextIdentity());
                }
                catch (Exception e)
                {
                    fail(contract, e.Message);
                }
                return contract;
            });
        }

        /// <summary>
        /// Sets the contract's lists of the same names to the client's lists (as Convert does).
        /// </summary>
        private static void Populate(object contract, object lists)
        {
            JsonConvert.PopulateObject(JsonConvert.SerializeObject(lists), contract);
        }

        /// <summary>
        /// Registers a search: its list comes back in Result, or the error's text in Exception.
        /// </summary>
        private static void RegisterSearch<T, TList>(Func<T, string, object> search) where T : RestApiServiceCommands.RestApiServiceCommandResult
        {
            Register<T>(contract =>
            {
                try
                {
                    contract.Result = Convert<TList>(search(contract, OrderManager.GetCurrentContextIdentity()));
                }
                catch (Exception e)
                {
                    contract.Exception = e.Message;
                }
                return contract;
            });
        }

        /// <summary>
        /// The same model under the other library's type name (both read and write the same JSON).
        /// </summary>
        private static TModel Convert<TModel>(object model)
        {
            return JsonConvert.DeserializeObject<TModel>(JsonConvert.SerializeObject(model));
        }

        /// <summary>
        /// Registers the handler of contracts of type T (and of types derived from it that have no
        /// handler of their own); a later registration replaces the earlier one.
        /// </summary>
        public static void Register<T>(Func<T, T> handler) where T : class
        {
            _handlers[typeof(T)] = contract => handler((T)contract);
        }

        /// <summary>
        /// Runs the contract through the handler of its type (the nearest base type that has one)
        /// and returns the contract as the handler filled it.
        /// </summary>
        public static T Execute<T>(T contract) where T : class
        {
            if (contract == null)
                throw new ArgumentNullException("contract");
            for (Type type = contract.GetType(); type != null; type = type.BaseType)
            {
                Func<object, object> handler;
                if (_handlers.TryGetValue(type, out handler))
                    return (T)handler(contract);
            }
            throw new InvalidOperationException("Нет обработчика для контракта " + contract.GetType().FullName + ".");
        }
    }
}
