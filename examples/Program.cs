using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Order.Common.Utils;
using RestApiService.Client;
using Stubs.Servers.RestApiService;
using Telsavel.Tender.RestApiService.Models;
using Telsavel.Tender.RestApiService.Models.Filters;

namespace Example
{
	/// <summary>
	/// Uses the libraries as the platform's web site and services would.
	/// </summary>
	internal static class Program
	{
		private static int Main()
		{
			string last, first, middle;
			TextUtils.TryParseFullName("Иванов Иван Иванович", out last, out first, out middle);
			Console.WriteLine("Full name: last={0}, first={1}, middle={2}", last, first, middle);
			RestApiServiceSearch();
			return 0;
		}

		/// <summary>
		/// A customer's procedure page: the state list, a filtered search and a procedure's reference.
		/// </summary>
		private static void RestApiServiceSearch()
		{
			using (RestApiServiceServer server = new RestApiServiceServer(new Uri(ConfigurationManager.AppSettings["RestApiServiceUrl"]).Port))
			{
				server.Lists[RestApiServiceClient.Urls.ProcedureStates] = new List<ProcedureState> { new ProcedureState { Id = 1, Name = "Подача заявок" }, new ProcedureState { Id = 2, Name = "Завершена" } };
				server.Lists[RestApiServiceClient.Urls.ProceduresForCustomer] = new List<CustomerProcedureShort> {
					new CustomerProcedureShort { Id = 10, Number = "0010", Name = "Поставка бумаги", StateId = 1 },
					new CustomerProcedureShort { Id = 11, Number = "0011", Name = "Ремонт кровли", StateId = 2 }
				};
				server.Procedures.Add(new ProcedureReference { Id = 10, Number = "0010" });

				Console.WriteLine("Procedure states: {0}", string.Join(", ", RestApiServiceClient.GetDicProcedureStates("ivanov").Select(s => s.Name)));
				ObjectList<CustomerProcedureShort> page = RestApiServiceClient.GetProceduresForCustomer(
					RestApiServiceClient.GetAuthorizationStringForCustomer("ivanov"), new CustomerProcedureSearchFilter { StateId = 1, PageNumber = 1, PageSize = 10 });
				Console.WriteLine("Procedures in state 1: {0} of {1}", string.Join(", ", page.Items.Select(p => p.Number + " " + p.Name)), page.TotalCount);
				Console.WriteLine("Procedure 0010 has ID {0}", RestApiServiceClient.GetProcedureReference("0010").Id);
			}
		}
	}
}
