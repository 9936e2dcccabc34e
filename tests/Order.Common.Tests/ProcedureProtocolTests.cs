/*
 * Drives protocols and contracts through a reduction's later stages: the first protocol on
 * applications, the trade protocol and its deadline, the summing-up protocol with a
 * delayed-publication copy, deletion of each in reverse order, commission member ordering and
 * copying, the XML export of the first protocol, contracts for the winner and the next
 * participant, and undoing a contract refusal. Helpers build a reduction with one or more customer
 * records, applications with optional offers, and commission decisions saved on a protocol;
 * publishing takes the id of a saved print form.
 */
using System;
using System.Linq;
using System.Xml;
using ORM.Engine;
using Order.Common.Logic;
using Xunit;

namespace Order.Common.Tests
{
	public class ProcedureProtocolTests
	{
		/// <summary>
		/// Creates the reduction's customer and saves the procedure with DownturnTrading on; with
		/// several prices each record gets its own new customer, while a single price is recorded
		/// for the reduction's customer.
		/// </summary>
		private static Reduction NewReduction(Reduction reduction, params decimal[] maxPrices)
		{
			var customer = new Customer { Name = "Заказчик " + reduction.Number };
			customer.Save();
			reduction.Customer = customer;
			reduction.DownturnTrading = true;
			reduction.SaveAndSynchProcedure();
			foreach (var maxPrice in maxPrices)
			{
				var reductionCustomer = new ReductionCustomer { Reduction = reduction, Customer = customer, MaxPrice = maxPrice };
				if (maxPrices.Length > 1)
				{
					reductionCustomer.Customer = new Customer { Name = "Заказчик " + maxPrice };
					reductionCustomer.Customer.Save();
				}
				reductionCustomer.Save();
			}
			return reduction;
		}

		/// <summary>
		/// ParticipantINN is "77150" plus the number, so 11 gives "7715011"; an offer sets Index
		/// and a LastOfferDate that many minutes back, so a higher number means an earlier offer.
		/// </summary>
		private static LotParticipant Application(Reduction reduction, int number, LotParticipantStatus status, decimal? offer = null)
		{
			var participant = new Participant { Name = "Участник " + number };
			participant.Save();
			var application = new LotParticipant { Reduction = reduction, Participant = participant, ApplicationNumber = number, ParticipantINN = "77150" + number, Status = status };
			if (offer != null)
			{
				application.Index = offer.Value;
				application.LastOfferDate = DateTime.Now.AddMinutes(-number);
			}
			application.Save();
			return application;
		}

		/// <summary>
		/// Sets each protocol participant's commission result from its application, then saves the
		/// protocol once.
		/// </summary>
		private static void Decide(ReductionProtocol protocol, Func<LotParticipant, CommissionResult> decision)
		{
			foreach (ProtocolLotParticipant participant in protocol.ProtocolLotParticipants)
				participant.CommissionResult = decision(participant.LotParticipant);
			protocol.Save();
		}

		/// <summary>
		/// Publishing takes the ObjectID of a saved print form file.
		/// </summary>
		private static int PrintForm()
		{
			var printForm = new DocumentFile { FileName = "Протокол.pdf" };
			printForm.Save();
			return printForm.ObjectID;
		}

		[Fact]
		public void Protocols_MadePublishedWithTheirDeadlineAndDeleted_ReturnTheProcedureToTheirForming()
		{
			var reduction = NewReduction(new Reduction { Number = "25-0001", State = ReductionState.Рассмотрение_заявок }, 1000m);
			var first = Application(reduction, 1, LotParticipantStatus.Ожидает_рассмотрения);
			var second = Application(reduction, 2, LotParticipantStatus.Ожидает_рассмотрения);
			var rejected = Application(reduction, 3, LotParticipantStatus.Ожидает_рассмотрения);
			var commission = new Commission { Name = "Единая комиссия", Customer = reduction.Customer };
			commission.Save();
			var chairman = new CommissionUser { Commission = commission, Name = "Иванов И.И.", Active = true, CommissionRole = new CommissionRole { Name = "Председатель комиссии", RightVote = true } };
			chairman.Save();

			// The first protocol lists every application in order; the rejected one is refused
			// admission, and the test expects null from publishing.
			var query = reduction.CreateFirstReductionProtocol();
			Assert.Same(query, reduction.ProtocolFirstValuation);
			Assert.Equal(new[] { first, second, rejected }, query.ProtocolLotParticipants.Cast<ProtocolLotParticipant>().Select(p => p.LotParticipant));
			Assert.Same(DocumentTemplateType.Протокол_рассмотрения_заявок, query.GetMatchedDocumentTemplateType());
			query.Commission = commission;
			Decide(query, lp => lp == rejected ? CommissionResult.Отказ_в_допуске_к_участию : CommissionResult.Допущен_к_участию);
			Assert.Null(ReductionProtocolsLogic.PublishProtocolQuery(query.ID, PrintForm()));

			reduction.State = ReductionState.Идут_торги;
			first.Index = 950m;
			first.LastOfferDate = DateTime.Now.AddMinutes(-2);
			second.Index = 900m;
			second.LastOfferDate = DateTime.Now.AddMinutes(-1);
			var tradeFile = new DocumentFile();
			tradeFile.Save();
			// Publishing the trade protocol moves the reduction to Подведение_итогов and sets the
			// final protocol deadline three days after the trade protocol date.
			reduction.Опубликовать_протокол_проведения_торгов(tradeFile, false, out var export);
			Assert.Same(ReductionState.Подведение_итогов, reduction.State);
			Assert.Same(reduction, export.Reduction);
			Assert.Equal(reduction.TradeProtocolPublishDate.Value.AddDays(3), reduction.Крайний_срок_публикации_итогового_протокола);

			// The second protocol takes only the admitted applications and the first protocol's
			// commission, and its delayed publication time is the same three-day deadline;
			// creating it again with true makes a delayed copy that the deletion removes.
			var result = reduction.CreateSecondReductionProtocol();
			Assert.Equal(new[] { first, second }, result.ProtocolLotParticipants.Cast<ProtocolLotParticipant>().Select(p => p.LotParticipant));
			Assert.Same(commission, result.Commission);
			Assert.Equal(new[] { chairman }, result.Получить_полный_список_комиссии());
			Assert.Equal(reduction.TradeProtocolPublishDate.Value.AddDays(3), result.GetDelayedPublicationProtocolDateTime());
			var copy = reduction.CreateSecondReductionProtocol(true);
			Assert.Same(copy, result.GetDelayedPublicationProtocolCopy());
			reduction.DeleteDelayedPublicationSecondReductionProtocol();
			Assert.Null(result.GetDelayedPublicationProtocolCopy());
			Decide(result, lp => CommissionResult.Соответствует_требованиям);
			Assert.Null(ReductionProtocolsLogic.PublishProtocolResult(result.ID, PrintForm()));
			// The expected winner is second, whose 900 is below first's 950.
			Assert.Same(second, reduction.WinnerBestOffer);

			// Deleting the summing-up protocol removes it and undoes its result: no winner and the
			// application back to a passed first part, while the state stays Подведение_итогов.
			reduction.DeleteSecondReductionProtocol(reduction.Customer.ID, "Customer", "Предписание контролирующего органа", new byte[] { 1 });
			Assert.Null(BaseObject.LoadObject<ReductionProtocol>(result.ID));
			Assert.Null(reduction.ProtocolSecondValuation);
			Assert.Same(ReductionState.Подведение_итогов, reduction.State);
			Assert.Null(reduction.WinnerBestOffer);
			Assert.False(second.IsWinner);
			Assert.Same(LotParticipantStatus.Первая_часть_соответствует, second.Status);

			// Deleting the trade protocol resets the deadline to default; clearing the trade
			// history removes every offer and returns the reduction to waiting for trading.
			reduction.DeleteTradeReductionProtocol(reduction.Customer.ID, "Customer", "Предписание контролирующего органа", new byte[] { 1 });
			Assert.Null(reduction.ProtocolTrade);
			Assert.Equal(default(DateTime), reduction.Крайний_срок_публикации_итогового_протокола);
			reduction.ClearTradeHistory(reduction.Customer.ID, "Customer", "Предписание контролирующего органа", new byte[] { 1 });
			Assert.False(reduction.HasAnyPriceOffers());
			Assert.Same(ReductionState.Ожидает_начала_торгов, reduction.State);

			// Returning the first protocol to formation unpublishes it and resets all three
			// applications to awaiting review; its later deletion is logged with the deleting
			// customer and the reason.
			Reduction.FirstReductionProtocolReturnInStateFormation(reduction.ID, "Повторное рассмотрение");
			Assert.Null(query.PublicationDate);
			Assert.Same(CommonState.Формирование, query.Status);
			Assert.Same(ReductionState.Рассмотрение_заявок, reduction.State);
			Assert.All(new[] { first, second, rejected }, lp => Assert.Same(LotParticipantStatus.Ожидает_рассмотрения, lp.Status));
			reduction.DeleteFirstReductionProtocol(reduction.Customer.ID, "Customer", "Протокол составлен с ошибкой", new byte[] { 1 });
			Assert.Null(BaseObject.LoadObject<ReductionProtocol>(query.ID));
			Assert.Null(reduction.ProtocolFirstValuation);
			Assert.Contains(BaseObject.SearchByAttributes<ReductionAction>(new System.Collections.Hashtable { { "Reduction", reduction } }),
				a => a.ActionType == "Удаление протокола рассмотрения заявок" && a.Customer == reduction.Customer && a.Comment == "Протокол составлен с ошибкой");
		}

		[Fact]
		public void CommissionMembers_AreSortedByTheirRoles_AndTheCopyKeepsThem()
		{
			var commission = new Commission { Name = "Аукционная комиссия", RegNumber = 2501 };
			commission.Save();
			// The member is saved first, so the sorted result shows ordering goes by role:
			// chairman, secretary, then member; the secretary's role has no vote.
			var member = new CommissionUser { Commission = commission, Name = "Петров П.П.", CommissionRole = new CommissionRole { Name = "Член комиссии", RightVote = true } };
			var secretary = new CommissionUser { Commission = commission, Name = "Сидоров С.С.", CommissionRole = new CommissionRole { Name = "Секретарь комиссии" } };
			var chairman = new CommissionUser { Commission = commission, Name = "Иванов И.И.", CommissionRole = new CommissionRole { Name = "Председатель комиссии", RightVote = true } };
			foreach (var user in new[] { member, secretary, chairman })
				user.Save();

			Assert.Equal(new[] { chairman, secretary, member }, Commission.GetSortedCommissionUsers(commission.CommissionUsers.Cast<CommissionUser>()));
			Assert.False(secretary.HasRightVote());
			Assert.Equal("Члены комиссии", Commission.CommissionRoleNameToPluralNumber(member.CommissionRole.Name));
			Assert.Equal("Секретари комиссии", Commission.CommissionRoleNameToPluralNumber(secretary.CommissionRole.Name));
			// The saved commission counts as imported while its copy does not; the copy holds new
			// member objects with the same names in the same sorted order.
			Assert.True(commission.IsImported);

			var copy = commission.MakeCopy();
			copy.Save();
			Assert.False(copy.IsImported);
			Assert.Equal(new[] { "Иванов И.И.", "Сидоров С.С.", "Петров П.П." },
				Commission.GetSortedCommissionUsers(copy.CommissionUsers.Cast<CommissionUser>()).Select(u => u.Name));
			Assert.DoesNotContain(chairman, copy.CommissionUsers.Cast<CommissionUser>());
		}

		[Fact]
		public void FirstProtocolExport_NamesTheProcedureTheProtocolAndItsApplications()
		{
			var reduction = NewReduction(new FL44Reduction { Number = "25-0002", State = ReductionState.Рассмотрение_заявок }, 1000m);
			var admitted = Application(reduction, 11, LotParticipantStatus.Ожидает_рассмотрения);
			var refused = Application(reduction, 12, LotParticipantStatus.Ожидает_рассмотрения);
			// For an FL44Reduction this call makes a Протокол_рассмотрения_заявок.
			var protocol = reduction.CreateFirstOrSingleRequestProtocol();
			Assert.Same(ProtocolType.Протокол_рассмотрения_заявок, protocol.ProtocolType);
			protocol.ProtocolNumber = "П1-25-0002";
			Decide(protocol, lp => lp == refused ? CommissionResult.Отказ_в_допуске_к_участию : CommissionResult.Допущен_к_участию);
			Assert.Null(ReductionProtocolsLogic.PublishProtocolQuery(protocol.ID, PrintForm()));

			var xml = new XmlDocument();
			// The export is expected as an fcsProtocolEF1 document with the purchase number, the
			// index passed as 5, the protocol number, a print form, and one application per
			// applicant giving journal number, INN and admission as true or false.
			xml.LoadXml(reduction.ExportProtocolEF1(false, 5, null));

			Assert.Equal("fcsProtocolEF1", xml.DocumentElement.Name);
			Assert.Equal("25-0002", xml.SelectSingleNode("/*/purchaseNumber").InnerText);
			Assert.Equal("5", xml.SelectSingleNode("/*/indexNum").InnerText);
			Assert.Equal("П1-25-0002", xml.SelectSingleNode("/*/protocolNumber").InnerText);
			Assert.NotNull(xml.SelectSingleNode("/*/printForm"));
			var applications = xml.SelectNodes("/*/applications/application").Cast<XmlNode>()
				.Select(a => a["journalNumber"].InnerText + ":" + a["INN"].InnerText + ":" + a.SelectSingleNode("admittedInfo/admitted").InnerText);
			Assert.Equal(new[] { "11:7715011:true", "12:7715012:false" }, applications);
			// Both the message type and the export type are chosen for the single-part first
			// protocol.
			Assert.Same(SynkMessageType.Протокол_рассмотрения_заявки_единственного_участника_электронного_аукциона,
				Reduction.GetMessageTypeProtocolEF1(new NotificationObject { ReductionProtocol = protocol }));
			Assert.Equal(ExportProtocol.ProtocolEFSinglePart, Reduction.GetExportProtocolType44FL(ExportEvent.FirstProtocolPublished, reduction));
		}

		[Fact]
		public void Contract_IsMadeForTheWinnerAtItsPrice_AndForTheNextOneAfterTheRefusal()
		{
			// Customer records of 600 and 400 give a combined start price of 1000; applications 21
			// and 22 offer 900 and 950, and 23 has no offer.
			var reduction = NewReduction(new Reduction { Number = "25-0003", State = ReductionState.Заключение_контрактов }, 600m, 400m);
			var winner = Application(reduction, 21, LotParticipantStatus.Вторая_часть_соответствует, 900m);
			var next = Application(reduction, 22, LotParticipantStatus.Вторая_часть_соответствует, 950m);
			Application(reduction, 23, LotParticipantStatus.Вторая_часть_соответствует);
			reduction.Появился_победитель(winner);
			var reductionCustomer = BaseObject.SearchByAttributes<ReductionCustomer>(new System.Collections.Hashtable { { "Reduction", reduction } }).First(rc => rc.MaxPrice == 600m);

			Assert.Same(winner, reduction.BestOffer);
			Assert.Same(winner.Participant, reduction.GetFirstWinnerForContract());
			// The expected 540 is consistent with scaling the record's 600 by the winning 900
			// against the combined 1000, 600 × 900 / 1000 = 540; the contract goes to the winner
			// at that price and is linked from the customer record.
			Assert.Equal(540m, reduction.GetContractPrice(reductionCustomer));
			var contract = reduction.CreateContract(reductionCustomer, false);

			Assert.Same(winner, contract.LotParticipant);
			Assert.Same(winner.Participant, contract.Participant);
			Assert.Equal(540m, contract.ContractPrice);
			Assert.Same(ContractState.Формируется, contract.ContractState);
			Assert.Same(contract, reductionCustomer.Contract);
			Assert.Same(winner, reduction.GetContractor());

			// Once the winner is marked as evading signing, another participant remains, and the
			// new contract goes to application 22 at 570, consistent with 600 × 950 / 1000.
			contract.ContractState = ContractState.Участник_признан_уклонившимся_от_подписания;
			Assert.True(reduction.ExistsParticipantForContract(reductionCustomer));
			var nextContract = reduction.CreateContract(reductionCustomer, false);
			Assert.Same(next, nextContract.LotParticipant);
			Assert.Equal(570m, nextContract.ContractPrice);
		}

		[Fact]
		public void Refusal_IsFoundAndCancelled_AndTheContractIsBackInItsEarlierState()
		{
			var reduction = NewReduction(new Reduction { Number = "25-0004" }, 1000m);
			var winner = Application(reduction, 31, LotParticipantStatus.Вторая_часть_соответствует, 900m);
			var contract = new Contract { Reduction = reduction, Customer = reduction.Customer, Participant = winner.Participant, LotParticipant = winner,
				ContractState = ContractState.Отправлено_участнику_на_подпись, ContractNumber = "К-25-0004" };
			contract.Save();
			var refusal = new ReductionCancelContract { Reduction = reduction, Customer = reduction.Customer, Contract = contract, LotParticipant = winner,
				RefusalCause = ContractRefusalCause.Отказываюсь_заключать_контракт_в_соответствии_с_ч_3_ст_9_94_ФЗ, RejectReason = "Не представлено обеспечение",
				State = CommonState.Формирование };
			refusal.Save();
			var user = new User { Login = "customer-25-0004" };
			user.Save();

			// Cancelling with the refusal's and user's ids is expected to return null and move the
			// contract to Отказ_от_заключения_контракта, linking the refusal and logging
			// ContractCancel as the later of the two action types.
			Assert.Null(ContractsLogic.CancelContract(refusal.ID, user.ID, true));
			Assert.Same(ContractState.Отказ_от_заключения_контракта, contract.ContractState);
			Assert.Same(refusal, contract.GetReductionCancelContract(false));
			Assert.Same(refusal, contract.GetReductionCancelContract(true));
			Assert.Single(contract.ReductionCancelContracts);
			Assert.Equal(ContractActionType.ContractCancel, contract.GetLastContractAction(ContractActionType.ContractAlreadyConcluded, ContractActionType.ContractCancel).ActionType);

			// Undoing the refusal deletes it and returns the contract to the state it had before,
			// Отправлено_участнику_на_подпись.
			refusal.CancelReductionCancelContract("Участник представил обеспечение");

			Assert.Null(BaseObject.LoadObject<ReductionCancelContract>(refusal.ID));
			Assert.Null(contract.GetReductionCancelContract(false));
			Assert.Same(ContractState.Отправлено_участнику_на_подпись, contract.ContractState);
		}
	}
}
