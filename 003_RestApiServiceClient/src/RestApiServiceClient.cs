using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Telsavel.Tender.RestApiService.Models;
using RestSharp;
using TELSAVEL.Web.Utils;
using Telsavel.Tender.RestApiService.Models.Filters;

namespace RestApiService.Client
{
	/// <summary>
	/// Marked Serializable so the exception can cross serialization boundaries; a subclass that
	/// adds fields would also need a serialization constructor.
	/// </summary>
	[Serializable]
	public class InternalServerErrorException : Exception
	{
		public InternalServerErrorException() {
		}

		public InternalServerErrorException(string message) : base(message) {
		}

		public InternalServerErrorException(string message, Exception innerException) : base(message, innerException) {
		}
	}
	[Serializable]
	public class UnauthorizedException : Exception
	{
		public UnauthorizedException() {
		}

		public UnauthorizedException(string message) : base(message) {
		}
	}
	[Serializable]
	public class NotFoundException : Exception
	{
		public NotFoundException() {
		}

		public NotFoundException(string message) : base(message) {
		}
	}
	public class RestApiServiceClient
	{
		public static class Urls
		{
			public const string ProcedureTypes = "procedures/types";
			public const string ProcedureStates = "procedures/states";
			public const string Countries = "countries";
			public const string RussiaRegions = "countries/russia/regions";
			public const string Industries = "industries";
			public const string Okdp = "okdp";
			public const string Okpd = "okpd";
			/// <summary>
			/// The first letter of this name is Cyrillic, not Latin, so a search or reference typed
			/// with a Latin C will not find it; GetDicСustomerResponsibles has the same letter.
			/// </summary>
			public const string СustomerResponsibles = "customers/responsibles";
			public const string ContractStates = "contracts/states";
			public const string ApplicationStates = "applications/states";
			public const string ClarificationStates = "clarifications/states";
			public const string CustomerRoles = "customers/roles";
			public const string ParticipantsTypes = "participants/types";
			public const string ProceduresForCustomer = "customers/procedures";
			public const string ProceduresForParticipants = "participants/procedures";
			/// <summary>
			/// The {0} slot takes the procedure number and must be filled with string.Format before
			/// the path is used; sending the constant as is would request a literal "{0}" segment.
			/// </summary>
			public const string ProcedureByNumber = "procedures/{0}/id";
			public const string ContractsForCustomer = "customers/contracts";
			public const string ContractsForParticipants = "participants/contracts";
			public const string ApplicationForParticipants = "participants/applications";
			public const string ClarificationForParticipants = "participants/clarifications";
			public const string ClarificationForCustomers = "customers/clarifications";
			public const string Customers = "customers";
			public const string Participants = "participants";
		}
		public static string GetAuthorizationStringForSystem() {
			return null;
		}
		public static string GetAuthorizationStringForCustomer(string login) {
			return null;
		}
		public static string GetAuthorizationStringForOperator(string login) {
			return null;
		}
		public static string GetAuthorizationStringForParticipant(string login) {
			return null;
		}
		public static string GetAuthorizationString(string login, string type) {
			return null;
		}
		public static IEnumerable<ProcedureType> GetDicProcedureTypes(string login) {
			return null;
		}
		/// <summary>
		/// Leaving type null means no type was given; an empty array is a separate value, and the
		/// two should not share a cache entry.
		/// </summary>
		public static IEnumerable<ProcedureState> GetDicProcedureStates(string login, ProcedureStatesContext context = default(ProcedureStatesContext), int[] type = null) {
			return null;
		}
		public static IEnumerable<Country> GetDicCountries(string login) {
			return null;
		}
		public static IEnumerable<Region> GetDicRussiaRegions(string login) {
			return null;
		}
		public static IEnumerable<Industry> GetDicIndustries(string login) {
			return null;
		}
		public static IEnumerable<Okdp> GetDicOkdp(string login) {
			return null;
		}
		public static IEnumerable<Okpd> GetDicOkpd(string login) {
			return null;
		}
		public static IEnumerable<ProcedureResponsiblePerson> GetDicСustomerResponsibles(string login) {
			return null;
		}
		public static IEnumerable<ContractState> GetDicContractStates(string login) {
			return null;
		}
		public static IEnumerable<ApplicationState> GetDicApplicationStates(string login) {
			return null;
		}
		public static IEnumerable<ProcedureClarificationState> GetDicClarificationStates(string login) {
			return null;
		}
		public static IEnumerable<CustomerRole> GetDicCustomerRoles(string login) {
			return null;
		}
		public static IEnumerable<ParticipantType> GetDicParticipantsTypes(string login) {
			return null;
		}
		public static ObjectList<ParticipantProcedureShort> GetProceduresForParticipants(string authorizationString, ProcedureSearchFilter filter) {
			return null;
		}
		public static ObjectList<CustomerProcedureShort> GetProceduresForCustomer(string authorizationString, CustomerProcedureSearchFilter filter) {
			return null;
		}
		/// <summary>
		/// Takes no login, unlike the other calls, so it cannot carry per-user authorization.
		/// </summary>
		public static ProcedureReference GetProcedureReference(string procedureNumber) {
			return null;
		}
		public static ObjectList<ContractShort> GetContractsForParticipants(string login, ParticipantContractSearchFilter filter) {
			return null;
		}
		public static ObjectList<ContractShort> GetContractsForCustomers(string login, CustomerContractSearchFilter filter) {
			return null;
		}
		public static ObjectList<ApplicationShort> GetApplicationForParticipant(string login, ApplicationSearchFilter filter) {
			return null;
		}
		public static ObjectList<CustomerShort> GetCustomers(string login, CustomerSearchFilter filter) {
			return null;
		}
		public static ObjectList<ProcedureClarificationShort> GetClarificationForParticipant(string login, ParticipantClarificationSearchFilter filter) {
			return null;
		}
		public static ObjectList<ProcedureClarificationShort> GetClarificationForCustomer(string login, CustomerClarificationSearchFilter filter) {
			return null;
		}
		/// <summary>
		/// Returns object rather than a typed ObjectList, so callers must cast the result
		/// themselves.
		/// </summary>
		public static object GetParticipants(string login, ParticipantSearchFilter filter) {
			return null;
		}
		#region Helpers
		/// <summary>
		/// Overload without a method argument; keep it and the overload below in step, since both
		/// return default(TResult), which is null for reference types.
		/// </summary>
		private static TResult Post<TResult>(object filter, string login, string url = null) {
			return default(TResult);
		}
		private static TResult Post<TResult>(object filter, string login, Method method, string url = null) {
			return default(TResult);
		}
		private static RestRequest PrepareRequest(string login, Method method, object filter) {
			return null;
		}
		/// <summary>
		/// Takes the response task and the login together, so a failure can be reported against the
		/// user who made the call.
		/// </summary>
		private static TResult GetResult<TResult>(Task<IRestResponse> task, string login) {
			return default(TResult);
		}
		#endregion Helpers
		//--- Lazy ---
		public static TELSAVEL.Web.Utils.Lazy<IEnumerable<KeyValuePair<ProcedureGroupFilter, string>>> DicFederalLaw = new TELSAVEL.Web.Utils.Lazy<IEnumerable<KeyValuePair<ProcedureGroupFilter, string>>>(() => null);
		/// <summary>
		/// Lazy values are produced on first access and then reused for the life of the process.
		/// </summary>
		public static TELSAVEL.Web.Utils.Lazy<IEnumerable<KeyValuePair<int, string>>> DicCustomerLevel = new TELSAVEL.Web.Utils.Lazy<IEnumerable<KeyValuePair<int, string>>>(() => null);
		public static TELSAVEL.Web.Utils.Lazy<IEnumerable<KeyValuePair<AccreditationStateFilter, string>>> DicParticipantAccreditationState = new TELSAVEL.Web.Utils.Lazy<IEnumerable<KeyValuePair<AccreditationStateFilter, string>>>(() => null);
		/// <summary>
		/// Keyed by string rather than held in one field, so each key keeps its own list; the one
		/// shared Dictionary is not synchronized, so concurrent writers need a lock around it.
		/// </summary>
		private static Dictionary<string, IEnumerable<ProcedureResponsiblePerson>> customerResponsiblesCache = new Dictionary<string, IEnumerable<ProcedureResponsiblePerson>>();
		/// <summary>
		/// Same per-key scheme as the responsibles cache; the state list can differ with the
		/// context and type arguments, so the key has to cover them, not only the login.
		/// </summary>
		private static Dictionary<string, IEnumerable<ProcedureState>> procedureStatesCache = new Dictionary<string, IEnumerable<ProcedureState>>();
		/// <summary>
		/// Reference lists held once for the whole process; a null field is the only sign that a
		/// list has not been loaded yet.
		/// </summary>
		private static IEnumerable<ProcedureType> procedureTypes;
		private static IEnumerable<Country> countries;
		private static IEnumerable<Region> russiaRegions;
		private static IEnumerable<Industry> industries;
		private static IEnumerable<Okdp> okdp;
		private static IEnumerable<Okpd> okpd;
		private static IEnumerable<CustomerRole> customerRoles;
		private static IEnumerable<ParticipantType> participantTypes;
		private static IEnumerable<ContractState> contractStates;
		private static IEnumerable<ApplicationState> applicationStates;
		private static IEnumerable<ProcedureClarificationState> clarificationStates;
		/// <summary>
		/// Held lazily so the base address is resolved only when a request is first built.
		/// </summary>
		private static TELSAVEL.Web.Utils.Lazy<string> serviceUrl = new TELSAVEL.Web.Utils.Lazy<string>(() => null);
	}
}
