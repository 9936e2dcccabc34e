using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using ORM.Engine;
using Order.Common;
using Order.Common.Utils;
using RestApiService.Client;
using Stubs.Servers.RestApiService;
using Stubs.Servers.SignatureValidation;
using Telsavel.Tender.RestApiService.Models;
using Telsavel.Tender.RestApiService.Models.Filters;
using ProcedureState = Telsavel.Tender.RestApiService.Models.ProcedureState;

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
			CheckSignature();
			HashPassword();
			SaveAndLoadAccount();
			return 0;
		}

		/// <summary>
		/// A customer's procedure page: the state list, a filtered search and a procedure's reference.
		/// </summary>
		private static void RestApiServiceSearch()
		{
			using (RestApiServiceServer server = new RestApiServiceServer(new Uri(ConfigurationManager.AppSettings["RestApiServiceUrl"]).Port))
			{
				server.Lists[RestApiServiceClient.Urls.ProcedureStates + "?context=Default"] = new List<ProcedureState> { new ProcedureState { Id = 1, Name = "Подача заявок" }, new ProcedureState { Id = 2, Name = "Завершена" } };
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

		/// <summary>
		/// Starts the signature validation service's stand-in at the configured address and checks a detached
		/// signature through the platform's processor.
		/// </summary>
		private static void CheckSignature()
		{
			var data = Encoding.UTF8.GetBytes("Протокол подведения итогов");
			var cms = new SignedCms(new ContentInfo(data), true);
			cms.ComputeSignature(new CmsSigner(SelfSignedCertificate.Create("CN=Signer")));
			using (new SignatureValidationServer(new Uri(ConfigurationManager.AppSettings["SignatureValidationServiceUrl"]).Port, AppDomain.CurrentDomain.BaseDirectory))
			{
				var info = new DefaultProcessor().VerifySignatureOnService(data, cms.Encode());
				Console.WriteLine("Signature: valid={0}, signer={1}", info.Valid, new X509Certificate2(info.Certificate).Subject);
			}
		}

		/// <summary>
		/// A user's password is stored as a bcrypt hash and checked at sign-in.
		/// </summary>
		private static void HashPassword()
		{
			string stored = BCrypt.HashPassword("секрет-2024", 6);
			Console.WriteLine("Password hash: {0}", stored);
			Console.WriteLine("Sign-in with the right password: {0}, with a wrong one: {1}",
				BCrypt.Verify("секрет-2024", stored), BCrypt.Verify("секрет-2025", stored));
		}

		/// <summary>
		/// A participant's account is opened on a platform and saved; the back office loads it by ID.
		/// </summary>
		private static void SaveAndLoadAccount()
		{
			var etp = new Etp { Name = "Площадка", Code = "RTS", URL = "https://etp.example", EnableFinancialServices = true };
			etp.Save();
			var participant = new Participant { Name = "ООО Ромашка", INN = "7701000001" };
			participant.Save();
			var account = new Account { Participant = participant, Etp = etp };
			account.Save();

			Account loaded = BaseObject.LoadObject<Account>(account.ID);
			Console.WriteLine("Account {0} of {1} on {2}; the participant has {3} account(s)", loaded.Number, loaded.Participant.Name, loaded.Etp.Name, participant.Accounts.Count);
		}
	}
}
