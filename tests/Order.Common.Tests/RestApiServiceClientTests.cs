/*
 * Tests RestApiServiceClient against the REST test server started on the port from the
 * RestApiServiceUrl setting. The single static Server is seeded once and shared with
 * QueryListTests, which adds lists to it. The tests cover per-process caching of a dictionary,
 * filtered and paged participant search, lookup by procedure number, the command that runs as the
 * thread's user, and refusal of a search without valid authorization.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using Order.Common.Commands;
using RestApiService.Client;
using Stubs.Servers.RestApiService;
using Telsavel.Tender.RestApiService.Models;
using Telsavel.Tender.RestApiService.Models.Filters;
using Xunit;
using Urls = RestApiService.Client.RestApiServiceClient.Urls;

namespace Order.Common.Tests
{
	using Country = Telsavel.Tender.RestApiService.Models.Country;

	public partial class RestApiServiceClientTests
	{
		// The client reads its address once per process, so the server stays on the configured port.
		internal static readonly RestApiServiceServer Server = StartServer();

		/// <summary>
		/// Seeds two countries, four participant procedures (three under Fz44, one under Fz223) and
		/// a single procedure reference, "0002".
		/// </summary>
		private static RestApiServiceServer StartServer()
		{
			RestApiServiceServer server = new RestApiServiceServer(new Uri(ConfigurationManager.AppSettings["RestApiServiceUrl"]).Port);
			server.Lists[Urls.Countries] = new List<Country> { new Country { Id = 643, Name = "Россия" }, new Country { Id = 112, Name = "Беларусь" } };
			server.Lists[Urls.ProceduresForParticipants] = new List<ParticipantProcedureShort> {
				new ParticipantProcedureShort { Id = 1, Number = "0001", Name = "Поставка бумаги", FederalLaw = ProcedureGroupFilter.Fz44 },
				new ParticipantProcedureShort { Id = 2, Number = "0002", Name = "Ремонт кровли", FederalLaw = ProcedureGroupFilter.Fz44 },
				new ParticipantProcedureShort { Id = 3, Number = "0003", Name = "Бумага офисная", FederalLaw = ProcedureGroupFilter.Fz44 },
				new ParticipantProcedureShort { Id = 4, Number = "0004", Name = "Бумага для принтеров", FederalLaw = ProcedureGroupFilter.Fz223 }
			};
			server.Procedures.Add(new ProcedureReference { Id = 2, Number = "0002" });
			return server;
		}

		[Fact]
		public void GetDicCountries_LoadsTheListOncePerProcess()
		{
			Assert.Equal(new[] { "Россия", "Беларусь" }, RestApiServiceClient.GetDicCountries("ivanov").Select(c => c.Name));
			// The list is emptied after the first call, yet a call for another user still returns
			// 2 countries, so the cache is kept per process regardless of the user.
			Server.Lists[Urls.Countries] = new List<Country>();
			Assert.Equal(2, RestApiServiceClient.GetDicCountries("petrov").Count());
		}

		[Fact]
		public void GetProceduresForParticipants_FiltersAndPages()
		{
			// "бумаг" with Fz44 matches 0001 and 0003 without regard to case; 0004 is Fz223. That
			// gives TotalCount 2, and page 2 of size 1 is 0003, so PageNumber counts from 1.
			ObjectList<ParticipantProcedureShort> page = RestApiServiceClient.GetProceduresForParticipants(
				RestApiServiceClient.GetAuthorizationStringForParticipant("petrov"),
				new ProcedureSearchFilter { Name = "бумаг", FederalLaw = ProcedureGroupFilter.Fz44, PageNumber = 2, PageSize = 1 });
			Assert.Equal(2, page.TotalCount);
			Assert.Equal("0003", page.Items.Single().Number);
		}

		[Fact]
		public void GetProcedureReference_FindsTheProcedureByNumber()
		{
			Assert.Equal(2, RestApiServiceClient.GetProcedureReference("0002").Id);
		}

		[Fact]
		public void GetProcedureReference_UnknownNumberThrowsNotFound()
		{
			// "9999" is not among the server's procedures, so the lookup throws NotFoundException.
			Assert.Throws<NotFoundException>(() => RestApiServiceClient.GetProcedureReference("9999"));
		}

		[Fact]
		public void ParticipantProceduresCommand_SearchesAsTheThreadsUser()
		{
			var filter = new Rts.Tender.RestApiService.Models.Filters.ProcedureSearchFilter { Name = "бумаг", FederalLaw = ProcedureGroupFilter.Fz223 };
			IPrincipal previous = Thread.CurrentPrincipal;
			Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity("petrov"), null);
			try
			{
				// Run as "petrov" with Fz223, the same name filter matches only 0004.
				Assert.Equal("0004", RestApiServiceCommands.GetParticipantProcedures.Get(filter).Items.Single().Number);
			}
			finally
			{
				Thread.CurrentPrincipal = previous;
			}
			var anonymous = new RestApiServiceCommands.GetParticipantProcedures { Filter = filter };
			// After the principal is restored, Execute returns null, and the result's Exception
			// holds the refusal text containing "Unauthorized".
			Assert.Null(anonymous.Execute());
			Assert.Contains("Unauthorized", anonymous.Result.Exception);
		}

		[Fact]
		public void SearchWithoutValidAuthorizationThrowsUnauthorized()
		{
			// The bare login is passed in place of the string from
			// GetAuthorizationStringForParticipant, so the server refuses and the client throws.
			Assert.Throws<UnauthorizedException>(() => RestApiServiceClient.GetProceduresForParticipants("petrov", new ProcedureSearchFilter()));
		}
	}
}
