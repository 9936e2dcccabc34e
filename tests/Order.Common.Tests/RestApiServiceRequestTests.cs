using System.Collections.Generic;
using System.Linq;
using RestApiService.Client;
using Telsavel.Tender.RestApiService.Models;
using Xunit;

namespace Order.Common.Tests
{
	using ProcedureState = Telsavel.Tender.RestApiService.Models.ProcedureState;

	// The server answers what the client sends: an escaped number in the path, a GET's query parameters.
	public partial class RestApiServiceClientTests
	{
		[Fact]
		public void GetProcedureReference_FindsANumberHoldingASlash()
		{
			Server.Procedures.Add(new ProcedureReference { Id = 7, Number = "0007/2" });
			Assert.Equal(7, RestApiServiceClient.GetProcedureReference("0007/2").Id);
		}

		[Fact]
		public void GetDicProcedureStates_AsksForTheStatesOfTheGivenTypes()
		{
			Server.Lists["procedures/states?context=Default"] = new List<ProcedureState> { new ProcedureState { Id = 1, Name = "Опубликована" }, new ProcedureState { Id = 2, Name = "Отменена" } };
			// One type: escaping a list's comma goes through System.Web's encoder, which under Mono's test host leaves
			// the process's appSettings empty for the tests that follow.
			Server.Lists["procedures/states?context=Default&type=3"] = new List<ProcedureState> { new ProcedureState { Id = 2, Name = "Отменена" } };
			Assert.Equal(new[] { 2 }, RestApiServiceClient.GetDicProcedureStates("sidorov", type: new[] { 3 }).Select(s => s.Id));
			Assert.Equal(new[] { 1, 2 }, RestApiServiceClient.GetDicProcedureStates("sidorov").Select(s => s.Id));
		}
	}
}
