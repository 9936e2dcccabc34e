/*
 * Tests commands and queries that read lookup lists from the shared REST test server, build unload
 * zip links, page lot participants and build a GRBS customers list. The first test seeds lists on
 * the server owned by RestApiServiceClientTests and runs two filter commands under a temporary
 * thread principal. The unload test registers a user with the security provider and sets
 * CurrentUser before calling the commands. The two data tests either save ORM rows and then query
 * them, or register a canned DataSet as the answer for a query type before running it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Xml.Linq;
using System.Xml.XPath;
using Order.Common.Commands;
using Order.Common.Logic;
using ORM.Engine;
using Security;
using SecurityService.Client;
using SecurityService.Client.UnloadServiceReference;
using Telsavel.Tender.RestApiService.Models;
using Xunit;
using Urls = RestApiService.Client.RestApiServiceClient.Urls;

namespace Order.Common.Tests
{
	using Industry = Telsavel.Tender.RestApiService.Models.Industry;
	using ProcedureState = Telsavel.Tender.RestApiService.Models.ProcedureState;
	using ProcedureType = Telsavel.Tender.RestApiService.Models.ProcedureType;

	public class QueryListTests
	{
		[Fact]
		public void ProcedureInitFiltersCommand_FillsTheLookupsFromTheClientsLists()
		{
			// This is the static server started by RestApiServiceClientTests, so lists set here
			// stay in place for every later test in the process; each key is the path the client
			// requests.
			var server = RestApiServiceClientTests.Server;
			server.Lists[Urls.ProcedureTypes] = new List<ProcedureType> { new ProcedureType { Id = 1, Name = "Электронный аукцион" } };
			// The key holds the query string as well, because the server matches the full request
			// path with "?context=Default"; a key without it would leave this list unseen.
			server.Lists[Urls.ProcedureStates + "?context=Default"] = new List<ProcedureState> { new ProcedureState { Id = 4, Name = "Идут торги" } };
			server.Lists[Urls.Industries] = new List<Industry> { new Industry { Id = 2, Name = "Строительство" } };
			server.Lists[Urls.RussiaRegions] = new List<Region> { new Region { Id = 77, Name = "Москва" } };
			server.Lists[Urls.Okpd] = new List<Okpd> { new Okpd { Id = 5, Name = "Бумага" } };
			server.Lists[Urls.Okdp] = new List<Okdp> { new Okdp { Id = 6, Name = "Картон" } };
			server.Lists[Urls.СustomerResponsibles] = new List<ProcedureResponsiblePerson> { new ProcedureResponsiblePerson { Id = 9, Name = "Сидоров" } };
			server.Lists[Urls.ContractStates] = new List<Telsavel.Tender.RestApiService.Models.ContractState> { new Telsavel.Tender.RestApiService.Models.ContractState { Id = 60, Name = "Подписан" }, new Telsavel.Tender.RestApiService.Models.ContractState { Id = 1022, Name = "Расторгнут" } };

			// The previous principal is restored in the finally block, so later tests on this
			// thread do not run as "filters-customer".
			IPrincipal previous = Thread.CurrentPrincipal;
			Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity("filters-customer"), null);
			RestApiServiceCommands.ProcedureInitFilters filters;
			RestApiServiceCommands.ContractInitFilters contractFilters;
			try
			{
				// Both commands run while the thread's principal is "filters-customer"; their
				// result objects carry any error in Exception instead of throwing.
				filters = new RestApiServiceCommands.GetProcedureInitFilters().Execute<RestApiServiceCommands.ProcedureInitFilters>();
				contractFilters = new RestApiServiceCommands.GetContractInitFilters().Execute<RestApiServiceCommands.ContractInitFilters>();
			}
			finally
			{
				Thread.CurrentPrincipal = previous;
			}

			Assert.Null(filters.Exception);
			Assert.Equal(1, filters.ProcedureTypes.Single().ID);
			Assert.Equal("Москва", filters.RussiaRegions.Single().Name);
			Assert.Equal("Сидоров", filters.Responsibles.Single().Name);
			// FederalLaw pairs filter enum values with fixed labels; here Fz223 must map to
			// "223-ФЗ".
			Assert.Contains(new KeyValuePair<Rts.Tender.RestApiService.Models.Filters.ProcedureGroupFilter, string>(
				Rts.Tender.RestApiService.Models.Filters.ProcedureGroupFilter.Fz223, "223-ФЗ"), filters.FederalLaw);
			// No list is seeded for customer levels, yet the keys come back as 1, 2, 3 in that
			// order.
			Assert.Equal(new[] { 1, 2, 3 }, filters.CustomerLevel.Select(l => l.Key));
			Assert.Null(contractFilters.Exception);
			// Both contract states keep the server's order, and each is joined as Id and Name, for
			// example "60:Подписан".
			Assert.Equal(new[] { "60:Подписан", "1022:Расторгнут" }, contractFilters.ContractStates.Select(c => c.Id + ":" + c.Name));

			// Without a signed-in user the service refuses: the error's text comes back, nothing is thrown.
			Assert.NotNull(new RestApiServiceCommands.GetClarificationInitFilters().Execute<RestApiServiceCommands.ClarificationInitFilters>().Exception);
		}

		[Fact]
		public void Unload_FirstProtocolDocumentsWithReferences_UnloadsTheNamedDocuments()
		{
			// The user's Unload_WithReferenceDocuments setting is true, and CurrentUser.Id picks
			// the user the commands act for; the link name puts the user id first, then the
			// document ids, for example 9201 then 9202.
			SecurityProvider.Provider.AddUser(new SecurityUser { Id = 9201, FullName = "Петров", Unload_WithReferenceDocuments = true });
			CurrentUser.Id = 9201;

			Assert.Equal("FirstProtocolDocuments_9201_9202.zip", new UnloadServiceCommands.GetLinkToZipFirstProtocolDocuments(9202, includeReferencedDocuments: true).Execute());
			// The user's setting asks for references: the reduction documents are still the ones unloaded.
			Assert.Equal("ReductionDocuments_9201_9203-9204.zip", new UnloadServiceCommands.GetLinkToZipReductionDocuments(new[] { 9203, 9204 }).Execute());
			// The last request recorded by UnloadServiceClient must carry null Models.
			Assert.Null(UnloadServiceClient.Requests.Last().Models);
		}

		[Fact]
		public void GetLotParticipants_GivesThePageOfTheFilteredApplicationsInOrder()
		{
			// A second reduction with its own 450 participant shows that the filter leaves out
			// rows of other reductions.
			var reduction = new Reduction { Number = "29-0001" };
			reduction.Save();
			var other = new Reduction { Number = "29-0002" };
			other.Save();
			foreach (var price in new[] { 300m, 100m, 500m, 400m, 200m })
				new LotParticipant { Reduction = reduction, Price = price }.Save();
			new LotParticipant { Reduction = other, Price = 450m }.Save();

			// Ordered by Price descending, the rows are 500, 400, 300, 200, 100; page 2 of size 2
			// gives the third and fourth rows, 300 and 200, so the page number counts from 1.
			DataTable page = LotParticipantsLogic.GetLotParticipants(new Filter(Criterion.Equal("Reduction", reduction)), 2, 2,
				new List<OrderByItem> { new OrderByItem("Price", true) });

			Assert.Equal(new[] { 300m, 200m }, page.Rows.Cast<DataRow>().Select(r => (decimal)r["Price"]));
			// The Reduction column holds the reduction's ObjectID, not the object.
			Assert.Equal(reduction.ObjectID, page.Rows[0]["Reduction"]);
		}

		[Fact]
		public void GrbsCustomersList_IsWrittenWithWarningLevelsSortedAndPaged()
		{
			// Builds one RECORDSET item from a contract state and a deadline shifted the given
			// number of days from today, written as yyyy-MM-dd.
			Func<int, int, string> item = (state, days) => "<ITEM><CONTRACT_STATE>" + state + "</CONTRACT_STATE><CUSTOMER_CONTRACT_ACTION_DEADLINE>"
				+ DateTime.Now.Date.AddDays(days).ToString("yyyy-MM-dd") + "</CUSTOMER_CONTRACT_ACTION_DEADLINE></ITEM>";
			var response = new DataSet();
			// There are five items: the first has deadline today and a REQUEST with
			// SYSTEM_PROCESSING_INFO 1, and the other four come from the helper, with deadlines at
			// 0, +1, +10 and -2 days.
			response.ReadXml(new StringReader("<DT_RESPONSE><ORDER_STAT><ORDER_STAT_ID>290001</ORDER_STAT_ID></ORDER_STAT><DT_REQ><DT_REQ_ID>5</DT_REQ_ID></DT_REQ>"
				+ "<CONTRACT><VID>" + Constant.Constant.VID_PKI + "</VID></CONTRACT><RECORDSET>"
				+ "<ITEM><CONTRACT_STATE>" + ContractState.SignedByParticipantId + "</CONTRACT_STATE><CUSTOMER_CONTRACT_ACTION_DEADLINE>" + DateTime.Now.ToString("yyyy-MM-dd")
				+ "</CUSTOMER_CONTRACT_ACTION_DEADLINE><REQUEST><SYSTEM_PROCESSING_INFO>1</SYSTEM_PROCESSING_INFO></REQUEST></ITEM>"
				+ item(ContractState.ConcludedId, 0) + item(ContractState.FormationId, 1) + item(ContractState.RejectedByParticipantId, 10)
				+ item(ContractState.SignedByParticipantId, -2) + "</RECORDSET></DT_RESPONSE>"));
			// The data set is registered as the answer for this query type, so Run below works on
			// these five items.
			ORM.Engine.DataService.SetResponse(typeof(ReductionCustomersListForGRBS), response);
			var list = new ReductionCustomersListForGRBS();
			// Index 1 selects the second page, so Index counts from zero here, unlike the page
			// number of GetLotParticipants.
			list.SetParameterValue("Ordering", new KeyValuePair<string, bool>("WARNING_LEVEL", true));
			list.SetParameterValue("Index", 1);
			list.SetParameterValue("Size", 2);

			var result = (DataSet)((IQuery)list).Run();

			// Levels 3, 0, 2, 1, 3 by the contracts' states and deadlines; by level descending, the second page of two.
			var customers = XDocument.Parse(result.GetXml()).XPathSelectElements("/DT_RESPONSE/DT_REQ/DT_REQ_ID/CUSTOMER").ToList();
			Assert.Equal(new[] { "2", "1" }, customers.Select(c => c.Element("WARNING_LEVEL").Value));
			// The states show which items landed on the page: FormationId, whose deadline is one
			// day away, has level 2, and RejectedByParticipantId, ten days away, has level 1.
			Assert.Equal(new[] { ContractState.FormationId.ToString(), ContractState.RejectedByParticipantId.ToString() }, customers.Select(c => c.Element("CONTRACT_STATE").Value));
		}
	}
}
