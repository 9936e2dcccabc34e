/*
 * Wraps a REST service for tender procedures, contracts, applications, clarifications, customers,
 * participants and lookup dictionaries as static methods. Each public method builds an
 * Authorization header value from a role and login, then calls Post. Post prepares a RestRequest,
 * sends it to the configured base URL with a relative path from Urls, and blocks for the response.
 * GetResult maps 401, 404 and other failures to the three exception types and otherwise
 * deserializes the JSON body. Most dictionary lookups are kept in static fields or lock-guarded
 * dictionaries after the first successful call, so later calls reuse them.
 */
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
	/// Thrown by GetResult for any unsuccessful response other than 401 or 404, carrying
	/// RestSharp's ErrorException as the inner exception.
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
	/// <summary>
	/// Thrown by GetResult when the service answers HTTP 401.
	/// </summary>
	[Serializable]
	public class UnauthorizedException : Exception
	{
		public UnauthorizedException() {
		}

		public UnauthorizedException(string message) : base(message) {
		}
	}
	/// <summary>
	/// Thrown by GetResult when the service answers HTTP 404.
	/// </summary>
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
		/// <summary>
		/// Paths relative to the configured service URL; Post assigns one to RestRequest.Resource.
		/// ProcedureByNumber is a string.Format template whose {0} takes the escaped procedure
		/// number.
		/// </summary>
		public static class Urls
		{
			public const string ProcedureTypes = "procedures/types";
			public const string ProcedureStates = "procedures/states";
			public const string Countries = "countries";
			public const string RussiaRegions = "countries/russia/regions";
			public const string Industries = "industries";
			public const string Okdp = "okdp";
			public const string Okpd = "okpd";
			public const string СustomerResponsibles = "customers/responsibles";
			public const string ContractStates = "contracts/states";
			public const string ApplicationStates = "applications/states";
			public const string ClarificationStates = "clarifications/states";
			public const string CustomerRoles = "customers/roles";
			public const string ParticipantsTypes = "participants/types";
			public const string ProceduresForCustomer = "customers/procedures";
			public const string ProceduresForParticipants = "participants/procedures";
			public const string ProcedureByNumber = "procedures/{0}/id";
			public const string ContractsForCustomer = "customers/contracts";
			public const string ContractsForParticipants = "participants/contracts";
			public const string ApplicationForParticipants = "participants/applications";
			public const string ClarificationForParticipants = "participants/clarifications";
			public const string ClarificationForCustomers = "customers/clarifications";
			public const string Customers = "customers";
			public const string Participants = "participants";
		}
		/// <summary>
		/// Uses the fixed login "system" with the "system" role, so it needs no caller identity.
		/// </summary>
		public static string GetAuthorizationStringForSystem() {
			return GetAuthorizationString("system", "system");
		}
		public static string GetAuthorizationStringForCustomer(string login) {
			return GetAuthorizationString(login, "customer");
		}
		public static string GetAuthorizationStringForOperator(string login) {
			return GetAuthorizationString(login, "operator");
		}
		public static string GetAuthorizationStringForParticipant(string login) {
			return GetAuthorizationString(login, "participant");
		}
		/// <summary>
		/// Encodes "type:login" as UTF-8 and then Base64; for login "abc" and type "customer" the
		/// encoded text is "customer:abc". The result goes into the Authorization header as is,
		/// with no scheme prefix.
		/// </summary>
		public static string GetAuthorizationString(string login, string type) {
			return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(type + ":" + login));
		}
		/// <summary>
		/// The first call fetches with that call's login and stores the list in procedureTypes.
		/// Later calls return the stored list whatever login they pass. The same pattern holds for
		/// every GetDic method backed by a single field.
		/// </summary>
		public static IEnumerable<ProcedureType> GetDicProcedureTypes(string login) {
			return procedureTypes ?? (procedureTypes = Post<IEnumerable<ProcedureType>>(null, GetAuthorizationStringForCustomer(login), Method.GET, Urls.ProcedureTypes));
		}
		public static IEnumerable<ProcedureState> GetDicProcedureStates(string login, ProcedureStatesContext context = default(ProcedureStatesContext), int[] type = null) {
			// The cache key separates login, context and type list with "|"; a null type gives
			// "-", so login "u" with types {1,2} yields "u|<context>|[1,2]" and with null yields
			// "u|<context>|-".
			string key = login + "|" + context + "|" + (type == null ? "-" : "[" + string.Join(",", type) + "]");
			IEnumerable<ProcedureState> states;
			lock (procedureStatesCache) {
				if (procedureStatesCache.TryGetValue(key, out states))
					return states;
			}
			// The request runs outside the lock. Concurrent misses for one key may each call the
			// service, and the later write replaces the earlier entry. Because the method is GET,
			// PrepareRequest adds the anonymous object's context and comma-joined type as request
			// parameters.
			states = Post<IEnumerable<ProcedureState>>(new { context, type = type == null ? null : string.Join(",", type) }, GetAuthorizationStringForCustomer(login), Method.GET, Urls.ProcedureStates);
			lock (procedureStatesCache) {
				procedureStatesCache[key] = states;
			}
			return states;
		}
		public static IEnumerable<Country> GetDicCountries(string login) {
			return countries ?? (countries = Post<IEnumerable<Country>>(null, GetAuthorizationStringForCustomer(login), Method.GET, Urls.Countries));
		}
		public static IEnumerable<Region> GetDicRussiaRegions(string login) {
			return russiaRegions ?? (russiaRegions = Post<IEnumerable<Region>>(null, GetAuthorizationStringForCustomer(login), Method.GET, Urls.RussiaRegions));
		}
		public static IEnumerable<Industry> GetDicIndustries(string login) {
			return industries ?? (industries = Post<IEnumerable<Industry>>(null, GetAuthorizationStringForCustomer(login), Method.GET, Urls.Industries));
		}
		public static IEnumerable<Okdp> GetDicOkdp(string login) {
			return okdp ?? (okdp = Post<IEnumerable<Okdp>>(null, GetAuthorizationStringForCustomer(login), Method.GET, Urls.Okdp));
		}
		public static IEnumerable<Okpd> GetDicOkpd(string login) {
			return okpd ?? (okpd = Post<IEnumerable<Okpd>>(null, GetAuthorizationStringForCustomer(login), Method.GET, Urls.Okpd));
		}
		/// <summary>
		/// Cached per login because the responsibles list differs for each customer; the lock
		/// guards only dictionary reads and writes, not the request.
		/// </summary>
		public static IEnumerable<ProcedureResponsiblePerson> GetDicСustomerResponsibles(string login) {
			IEnumerable<ProcedureResponsiblePerson> responsibles;
			lock (customerResponsiblesCache) {
				if (customerResponsiblesCache.TryGetValue(login, out responsibles))
					return responsibles;
			}
			responsibles = Post<IEnumerable<ProcedureResponsiblePerson>>(null, GetAuthorizationStringForCustomer(login), Method.GET, Urls.СustomerResponsibles);
			lock (customerResponsiblesCache) {
				customerResponsiblesCache[login] = responsibles;
			}
			return responsibles;
		}
		public static IEnumerable<ContractState> GetDicContractStates(string login) {
			return contractStates ?? (contractStates = Post<IEnumerable<ContractState>>(null, GetAuthorizationStringForCustomer(login), Method.GET, Urls.ContractStates));
		}
		public static IEnumerable<ApplicationState> GetDicApplicationStates(string login) {
			return applicationStates ?? (applicationStates = Post<IEnumerable<ApplicationState>>(null, GetAuthorizationStringForCustomer(login), Method.GET, Urls.ApplicationStates));
		}
		public static IEnumerable<ProcedureClarificationState> GetDicClarificationStates(string login) {
			return clarificationStates ?? (clarificationStates = Post<IEnumerable<ProcedureClarificationState>>(null, GetAuthorizationStringForCustomer(login), Method.GET, Urls.ClarificationStates));
		}
		public static IEnumerable<CustomerRole> GetDicCustomerRoles(string login) {
			return customerRoles ?? (customerRoles = Post<IEnumerable<CustomerRole>>(null, GetAuthorizationStringForCustomer(login), Method.GET, Urls.CustomerRoles));
		}
		public static IEnumerable<ParticipantType> GetDicParticipantsTypes(string login) {
			return participantTypes ?? (participantTypes = Post<IEnumerable<ParticipantType>>(null, GetAuthorizationStringForCustomer(login), Method.GET, Urls.ParticipantsTypes));
		}
		/// <summary>
		/// Takes a ready authorization string instead of a login, so the caller chooses the role;
		/// the filter is sent as a JSON POST body.
		/// </summary>
		public static ObjectList<ParticipantProcedureShort> GetProceduresForParticipants(string authorizationString, ProcedureSearchFilter filter) {
			return Post<ObjectList<ParticipantProcedureShort>>(filter, authorizationString, Urls.ProceduresForParticipants);
		}
		public static ObjectList<CustomerProcedureShort> GetProceduresForCustomer(string authorizationString, CustomerProcedureSearchFilter filter) {
			return Post<ObjectList<CustomerProcedureShort>>(filter, authorizationString, Urls.ProceduresForCustomer);
		}
		public static ProcedureReference GetProcedureReference(string procedureNumber) {
			// EscapeDataString keeps characters such as '/' in the number from splitting the path.
			// "A/1" becomes "procedures/A%2F1/id". The request uses system credentials, not a
			// user's.
			return Post<ProcedureReference>(null, GetAuthorizationStringForSystem(), Method.GET, string.Format(Urls.ProcedureByNumber, Uri.EscapeDataString(procedureNumber)));
		}
		public static ObjectList<ContractShort> GetContractsForParticipants(string login, ParticipantContractSearchFilter filter) {
			return Post<ObjectList<ContractShort>>(filter, GetAuthorizationStringForParticipant(login), Urls.ContractsForParticipants);
		}
		public static ObjectList<ContractShort> GetContractsForCustomers(string login, CustomerContractSearchFilter filter) {
			return Post<ObjectList<ContractShort>>(filter, GetAuthorizationStringForCustomer(login), Urls.ContractsForCustomer);
		}
		public static ObjectList<ApplicationShort> GetApplicationForParticipant(string login, ApplicationSearchFilter filter) {
			return Post<ObjectList<ApplicationShort>>(filter, GetAuthorizationStringForParticipant(login), Urls.ApplicationForParticipants);
		}
		/// <summary>
		/// Customer and participant searches authenticate with the operator role, unlike the
		/// per-role contract and clarification searches.
		/// </summary>
		public static ObjectList<CustomerShort> GetCustomers(string login, CustomerSearchFilter filter) {
			return Post<ObjectList<CustomerShort>>(filter, GetAuthorizationStringForOperator(login), Urls.Customers);
		}
		public static ObjectList<ProcedureClarificationShort> GetClarificationForParticipant(string login, ParticipantClarificationSearchFilter filter) {
			return Post<ObjectList<ProcedureClarificationShort>>(filter, GetAuthorizationStringForParticipant(login), Urls.ClarificationForParticipants);
		}
		public static ObjectList<ProcedureClarificationShort> GetClarificationForCustomer(string login, CustomerClarificationSearchFilter filter) {
			return Post<ObjectList<ProcedureClarificationShort>>(filter, GetAuthorizationStringForCustomer(login), Urls.ClarificationForCustomers);
		}
		/// <summary>
		/// The declared return type is object, though the value is an
		/// ObjectList&lt;ParticipantShort&gt;; callers must cast to use it.
		/// </summary>
		public static object GetParticipants(string login, ParticipantSearchFilter filter) {
			return Post<ObjectList<ParticipantShort>>(filter, GetAuthorizationStringForOperator(login), Urls.Participants);
		}
		#region Helpers
		/// <summary>
		/// Overload without a method argument: sends the filter with POST.
		/// </summary>
		private static TResult Post<TResult>(object filter, string login, string url = null) {
			return Post<TResult>(filter, login, Method.POST, url);
		}
		/// <summary>
		/// The login parameter receives the Base64 authorization string, not a plain login. A new
		/// RestClient is created for each call on serviceUrl.Value, and a null url leaves the
		/// resource unset, so the base URL itself is requested.
		/// </summary>
		private static TResult Post<TResult>(object filter, string login, Method method, string url = null) {
			RestRequest request = PrepareRequest(login, method, filter);
			request.Resource = url;
			return GetResult<TResult>(new RestClient(serviceUrl.Value).ExecuteTaskAsync(request), login);
		}
		/// <summary>
		/// With a null filter no parameters or body are added, which is how the parameterless
		/// dictionary GETs are sent.
		/// </summary>
		private static RestRequest PrepareRequest(string login, Method method, object filter) {
			RestRequest request = new RestRequest(method);
			request.AddHeader("Authorization", login);
			if (filter != null) {
				// For GET, AddObject turns the filter's public properties into request parameters.
				// Any other method sends the filter serialized by Json.NET as an application/json
				// body.
				if (method == Method.GET)
					request.AddObject(filter);
				else
					request.AddParameter("application/json", JsonConvert.SerializeObject(filter), ParameterType.RequestBody);
			}
			return request;
		}
		private static TResult GetResult<TResult>(Task<IRestResponse> task, string login) {
			// Reading Result blocks the calling thread until the asynchronous request completes.
			IRestResponse response = task.Result;
			// The message combines method, final URI, authorization string and status text, as in
			// "GET <uri> for <auth>: Not Found". It is shared by all three exception types.
			string message = string.Format("{0} {1} for {2}: {3}", response.Request.Method, response.ResponseUri, login, response.StatusDescription);
			// 401 and 404 are checked before IsSuccessful, so they raise their own types instead
			// of InternalServerErrorException.
			switch (response.StatusCode) {
				case System.Net.HttpStatusCode.Unauthorized:
					throw new UnauthorizedException(message);
				case System.Net.HttpStatusCode.NotFound:
					throw new NotFoundException(message);
			}
			// Non-2xx statuses and transport failures reach this point. For a transport failure,
			// ErrorException holds the underlying error.
			if (!response.IsSuccessful)
				throw new InternalServerErrorException(message, response.ErrorException);
			// The body is deserialized with Json.NET into the requested type. Json.NET returns
			// null for an empty body and throws on malformed JSON.
			return JsonConvert.DeserializeObject<TResult>(response.Content);
		}
		#endregion Helpers
		//--- Lazy ---
		public static TELSAVEL.Web.Utils.Lazy<IEnumerable<KeyValuePair<ProcedureGroupFilter, string>>> DicFederalLaw = new TELSAVEL.Web.Utils.Lazy<IEnumerable<KeyValuePair<ProcedureGroupFilter, string>>>(() => new[] {
			new KeyValuePair<ProcedureGroupFilter, string>(ProcedureGroupFilter.Fz44, "44-ФЗ"),
			new KeyValuePair<ProcedureGroupFilter, string>(ProcedureGroupFilter.Fz223, "223-ФЗ"),
			new KeyValuePair<ProcedureGroupFilter, string>(ProcedureGroupFilter.Commercial, "Коммерческие закупки")
		});
		/// <summary>
		/// Built in code from fixed pairs and never fetched from the service; keys 1 to 3 map to
		/// the labels shown.
		/// </summary>
		public static TELSAVEL.Web.Utils.Lazy<IEnumerable<KeyValuePair<int, string>>> DicCustomerLevel = new TELSAVEL.Web.Utils.Lazy<IEnumerable<KeyValuePair<int, string>>>(() => new[] {
			new KeyValuePair<int, string>(1, "Федеральный"),
			new KeyValuePair<int, string>(2, "Региональный"),
			new KeyValuePair<int, string>(3, "Муниципальный")
		});
		/// <summary>
		/// Pairs each AccreditationStateFilter value with its display label for selection lists.
		/// </summary>
		public static TELSAVEL.Web.Utils.Lazy<IEnumerable<KeyValuePair<AccreditationStateFilter, string>>> DicParticipantAccreditationState = new TELSAVEL.Web.Utils.Lazy<IEnumerable<KeyValuePair<AccreditationStateFilter, string>>>(() => new[] {
			new KeyValuePair<AccreditationStateFilter, string>(AccreditationStateFilter.Accredited, "Аккредитован"),
			new KeyValuePair<AccreditationStateFilter, string>(AccreditationStateFilter.NotAccredited, "Не аккредитован")
		});
		/// <summary>
		/// Keyed by customer login; reads and writes in GetDicСustomerResponsibles are done under a
		/// lock on this dictionary.
		/// </summary>
		private static Dictionary<string, IEnumerable<ProcedureResponsiblePerson>> customerResponsiblesCache = new Dictionary<string, IEnumerable<ProcedureResponsiblePerson>>();
		/// <summary>
		/// Keyed by the composite string built in GetDicProcedureStates from login, context and the
		/// type list.
		/// </summary>
		private static Dictionary<string, IEnumerable<ProcedureState>> procedureStatesCache = new Dictionary<string, IEnumerable<ProcedureState>>();
		/// <summary>
		/// Each field from here through clarificationStates stays null until its GetDic method
		/// first succeeds; a failed request throws before assignment, so the next call retries.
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
		/// The factory reads the RestApiServiceUrl app setting. Post uses Value as the base address
		/// of every request.
		/// </summary>
		private static TELSAVEL.Web.Utils.Lazy<string> serviceUrl = new TELSAVEL.Web.Utils.Lazy<string>(() => System.Configuration.ConfigurationManager.AppSettings["RestApiServiceUrl"]);
	}
}
