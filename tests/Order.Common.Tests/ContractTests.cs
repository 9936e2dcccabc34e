/*
 * Drives contracts through signing, conclusion, termination and refusal against a stored set of
 * objects. Each test builds its contract with NewContract and then calls ContractsLogic, the
 * contract's own state methods or a command. It then checks the contract's state, its actions and
 * the objects those calls store. NewContract saves every related object before the contract
 * itself. NewRefusal gives the refusal tests a customer refusal that is still being formed. The
 * termination-request test switches GlobalProcessor.CurrentUser between the supplier's user and
 * the customer's user, so each step runs as one side or the other.
 */
using System;
using System.Linq;
using AlroLin.Services.Common;
using ORM.Engine;
using Order.Common.Commands;
using Order.Common.Logic;
using Xunit;

namespace Order.Common.Tests
{
	public class ContractTests
	{
		/// <summary>A contract of a new procedure between a new customer (with requisites and a budget) and a new participant.</summary>
		private static Contract NewContract(string name, ContractState state)
		{
			// The name is folded into every number, INN and account, so the objects of one test
			// differ from those of every other test.
			var reduction = new Reduction { Number = "Ц-" + name };
			reduction.Save();
			var customer = new Customer { Name = "Заказчик " + name, INN = "7700" + name, KPP = "770001001" };
			customer.Save();
			// The requisites and budget links saved here are what the customer-without-requisites
			// test takes away, by swapping in a bare customer, after which the customer can no
			// longer sign.
			var requisites = new PaymentRequisites { SettlementAccount = "40702810" + name };
			requisites.Save();
			new CustomerPaymentRequisite { Customer = customer, PaymentRequisites = requisites }.Save();
			var budget = new Budgets { ID = 0, Code = "Б-" + name, Name = "Бюджет" };
			budget.Save();
			new CustomerBudgets { Customer = customer, Budget = budget }.Save();
			var participant = new Participant { Name = "Поставщик " + name };
			participant.Save();
			var lotParticipant = new LotParticipant { Participant = participant };
			lotParticipant.Save();
			var document = new DocumentFile();
			document.Save();
			var contract = new Contract
			{
				Reduction = reduction, Customer = customer, Participant = participant, LotParticipant = lotParticipant,
				ContractState = state, ContractDocument = document, ContractPrice = 1000m, ContractNumber = "К-" + name
			};
			contract.Save();
			return contract;
		}

		[Fact]
		public void Contract_SignedByBothSidesAndConcluded_IsTerminatedThroughTheLogic()
		{
			// The contract starts in Формируется; the ContractsLogic calls here return null when
			// the step succeeds, as these assertions expect.
			var contract = NewContract("9001", ContractState.Формируется);
			// The customer's sending leaves its action, which the participant's signing takes over.
			Assert.Null(ContractsLogic.SignAndSendContractTemplateForParticipant(contract.ID));
			Assert.Same(ContractState.Отправлено_участнику_на_подпись, contract.ContractState);

			Assert.Null(ContractsLogic.SignContractTemplateForParticipant(contract.ID));
			Assert.Equal(ContractState.SignedByParticipantId, contract.ContractState.ID);
			Assert.Equal(ContractActionType.ContractSignedParticipantId, contract.Actions.OfType<ContractAction>().Single().ContractActionType.Name);

			// Подписан_заказчиком puts the contract where CanCustomerSignContract holds, and Sign
			// runs before Контракт_заключен concludes it.
			contract.Подписан_заказчиком(true);
			Assert.True(contract.CanCustomerSignContract());
			contract.Sign();
			contract.Контракт_заключен(true);

			// A concluded contract with no termination request cannot be terminated: CanTerminate
			// is false and TerminateContract throws exactly InvalidOperationException, because
			// Assert.Throws rejects subclasses. Saving a request with both reasons is what lets
			// the next call through.
			Assert.False(contract.CanTerminate());
			Assert.Throws<InvalidOperationException>(() => ContractsLogic.TerminateContract(contract.ID));
			new RequestForContractTermination { Contract = contract, ContractTerminationReasonText = "Соглашение сторон", ParticipantTerminationReason = "Исполнение невозможно" }.Save();

			ContractsLogic.TerminateContract(contract.ID);

			Assert.Equal(ContractState.TerminatedId, contract.ContractState.ID);
			Assert.True(contract.CanViewTerminationReason());
			Assert.False(contract.CanSignContract().CanExecute);
			// Each reason, the customer's and the participant's, is expected as the comment of an
			// action in the terminated state. Sorting in descending order puts "Соглашение сторон"
			// first, so the check does not depend on the order in which the actions were added.
			var reasons = contract.Actions.OfType<ContractAction>().Where(a => a.ContractStateId == ContractState.TerminatedId).Select(a => a.Comment);
			Assert.Equal(new[] { "Соглашение сторон", "Исполнение невозможно" }, reasons.OrderByDescending(c => c));
		}

		[Fact]
		public void ParticipantSigningAndEvasion_ThroughAnInstanceReadAgain_StoreTheirStates()
		{
			var contract = NewContract("9007", ContractState.Формируется);
			Assert.Null(ContractsLogic.SignAndSendContractTemplateForParticipant(contract.ID));
			// A second instance, loaded by ID, takes the state change instead of the one
			// NewContract returned, and Contract.GetContract then shows that the new state reached
			// the store.
			var read = new Contract { ID = contract.ID };
			read.Load();
			read.Подписан_участником();
			Assert.Equal(ContractState.SignedByParticipantId, Contract.GetContract(contract.ID).ContractState.ID);

			// The contract is read fresh again, so the evasion starts from the stored signed state
			// rather than from the earlier instance.
			read = new Contract { ID = contract.ID };
			read.Load();
			read.Участник_уклонился_от_подписания();
			Assert.Equal(ContractState.EvadedParticipantId, Contract.GetContract(contract.ID).ContractState.ID);
		}

		[Fact]
		public void BlockingDeadline_UnderThreeDaysAway_IsRoundedUpToTheNextFourthHour()
		{
			// Published 19 days before today at 13:00, so twenty days later is tomorrow at 13:00,
			// which the expected deadline rounds up to 16:00 in UTC. Nine hours later, at 22:00,
			// the deadline rounds up to the following midnight.
			var published = DateTime.Today.AddDays(-19).AddHours(13);
			Assert.Equal(published.AddDays(20).Date.AddHours(16).ToUniversalTime(), Contract.GetContractSignByCustomerBlockingDeadline(published, 0));
			// From the last four hours of a day the deadline goes on to the next midnight.
			Assert.Equal(published.AddDays(21).Date.ToUniversalTime(), Contract.GetContractSignByCustomerBlockingDeadline(published.AddHours(9), 0));
		}

		[Fact]
		public void Contract_CustomerWithoutRequisitesAndBudget_CannotSignInTheConclusionState()
		{
			// NewContract's customer has requisites and a budget, so signing in
			// Подписан_заказчиком is allowed.
			var contract = NewContract("9006", ContractState.Подписан_заказчиком);
			Assert.True(contract.CanCustomerSignContract());

			// The replacement customer is saved without payment requisites or budget links. That
			// alone makes CanCustomerSignContract false, and Sign then throws exactly Exception.
			contract.Customer = new Customer { Name = "Заказчик без реквизитов 9006", INN = "7700009006" };
			contract.Customer.Save();

			Assert.False(contract.CanCustomerSignContract());
			Assert.Throws<Exception>(() => contract.Sign());
		}

		[Fact]
		public void TerminationRequest_SentReturnedAndAccepted_CancelsTheContract()
		{
			var contract = NewContract("9002", ContractState.Контракт_заключен);
			// CustomerParticipant gives the customer side a participant, so the customer's user is
			// tied to the contract the way the supplier's user is tied through Participant.
			contract.CustomerParticipant = new Participant { Name = "Заказчик как участник 9002" };
			contract.CustomerParticipant.Save();
			var supplier = new User { Login = "supplier-9002", LastName = "Петров", FirstName = "Иван", Participant = contract.Participant };
			var customer = new User { Login = "customer-9002", LastName = "Сидоров", Participant = contract.CustomerParticipant };
			supplier.Save();
			customer.Save();
			GlobalProcessor.CurrentThreadGuid = Guid.NewGuid().ToString();

			// Each request step reads GlobalProcessor.CurrentUser, so the user is set to the
			// acting side before every call.
			GlobalProcessor.CurrentUser = supplier;
			var request = RequestForContractTermination.GetOrCreateRequestForContractTermination(contract.ID);
			// A second call for the same contract returns the same request instead of creating
			// another one.
			Assert.Same(request, RequestForContractTermination.GetOrCreateRequestForContractTermination(contract.ID));

			GlobalProcessor.CurrentUser = customer;
			Assert.True(request.CanSignAndSend());
			// The customer's signing and sending moves the request to Registered and records a
			// Signed action and a Sent action; OrderBy makes the comparison independent of their
			// order.
			request.SignAndSend();
			Assert.Same(RequestForContractTerminationState.Registered, request.State);
			Assert.Equal(new[] { "Sent", "Signed" }, request.Actions.OfType<RequestForContractTerminationAction>().Select(a => a.ActionType).OrderBy(t => t));

			GlobalProcessor.CurrentUser = supplier;
			// With the supplier as the current user, one request is counted. The supplier cannot
			// accept it but can return it for modification.
			Assert.Equal(1, RequestForContractTermination.GetRequestForContractTerminationCountForCustomer());
			Assert.False(request.CanAccept());
			request.Modify();
			Assert.Same(RequestForContractTerminationState.Modification, request.State);

			GlobalProcessor.CurrentUser = customer;
			// The customer's acceptance cancels both the request and the contract and stamps only
			// the customer's termination date. It adds Accepted, Cancelled and Returned to the
			// earlier actions and leaves the contract's send-queue record out of the queue.
			request.Accept();
			Assert.Same(RequestForContractTerminationState.Cancelled, request.State);
			Assert.Same(ContractState.Canceled, contract.State);
			Assert.NotNull(contract.CustomerTerminationDate);
			Assert.Null(contract.ParticipantTerminationDate);
			Assert.Equal(new[] { "Accepted", "Cancelled", "Returned", "Sent", "Signed" },
				request.Actions.OfType<RequestForContractTerminationAction>().Select(a => a.ActionType).OrderBy(t => t));
			Assert.False(contract.SendQueueRecord.InQueue);
		}

		/// <summary>The customer's refusal of the contract on the cause, not yet placed.</summary>
		private static ReductionCancelContract NewRefusal(Contract contract, ContractRefusalCause cause)
		{
			var refusal = new ReductionCancelContract
			{
				Reduction = contract.Reduction, Customer = contract.Customer, Contract = contract, LotParticipant = contract.LotParticipant,
				RefusalCause = cause, RejectReason = "Не представлено обеспечение", ProtocolDate = new DateTime(2030, 4, 2), State = CommonState.Формирование
			};
			refusal.Save();
			return refusal;
		}

		[Fact]
		public void CustomerRefusal_Published_DeclaresTheParticipantAnEvaderOnAllItsContracts()
		{
			// The second contract shares the reduction and the lot participant but has another
			// customer, so the test can check that the evasion reaches it too.
			var contract = NewContract("9003", ContractState.Отправлено_участнику_на_подпись);
			var secondCustomer = new Customer { Name = "Второй заказчик 9003" };
			secondCustomer.Save();
			var secondContract = new Contract { Reduction = contract.Reduction, Customer = secondCustomer, LotParticipant = contract.LotParticipant, ContractState = ContractState.Отправлено_участнику_на_подпись };
			secondContract.Save();
			var user = new User { Login = "customer-9003" };
			user.Save();
			// A refusal on this cause makes DeclareParticipantAsAvoidedSigning return a non-null
			// value and publishes nothing. The refusal is then deleted so that the evasion refusal
			// is the only one on the contract.
			var unilateral = NewRefusal(contract, ContractRefusalCause.На_основании_частей_9_и_10_ст_31_44_ФЗ);
			Assert.NotNull(ContractsLogic.DeclareParticipantAsAvoidedSigning(unilateral.ID));
			Assert.Null(unilateral.DatePublish);
			unilateral.Delete();

			var refusal = NewRefusal(contract, ContractRefusalCause.В_связи_с_признанием_участника_аукциона_уклонившимся_от_заключения_контракта_на_основании_ст_70_44_ФЗ);
			// Cancelling with the evasion cause places the refusal and stamps its publication. It
			// moves the contract to Участник_признан_уклонившимся_от_подписания, records one
			// ParticipantAvoidedSigning action by the user, and adds an integration action for the
			// refusal.
			Assert.Null(ContractsLogic.CancelContract(refusal.ID, user.ID, false));

			Assert.Equal(CommonState.PLACED_STATE, refusal.State.Name);
			Assert.NotNull(refusal.DatePublish);
			Assert.Same(ContractState.Участник_признан_уклонившимся_от_подписания, contract.ContractState);
			var action = contract.Actions.OfType<ContractAction>().Single();
			Assert.Equal(ContractActionType.ParticipantAvoidedSigning, action.ContractActionType.Name);
			Assert.Same(user, action.User);
			Assert.Contains(BaseObject.SearchByAttributes<ReductionIntegrationAction>(new System.Collections.Hashtable { { "Reduction", contract.Reduction } }), a => a.ObjectID == refusal.ID);
			// The second contract gets its own placed refusal, made for its own customer.
			var secondRefusal = secondContract.ReductionCancelContracts.OfType<ReductionCancelContract>().Single();
			Assert.Equal(CommonState.PLACED_STATE, secondRefusal.State.Name);
			Assert.Same(secondCustomer, secondRefusal.Customer);
			Assert.Same(ContractState.Участник_признан_уклонившимся_от_подписания, secondContract.ContractState);
			// The exported protocol names the purchase by the reduction's number, "Ц-" followed by
			// the test's name.
			Assert.Contains("<fcsProtocolEvasion><purchaseNumber>Ц-9003</purchaseNumber>", refusal.ExportProtocolEvasion(false, 1, null));
		}

		[Fact]
		public void ParticipantRefusal_PublishedThroughItsCommand_IsPlacedInTheRegistry()
		{
			var contract = NewContract("9004", ContractState.Отправлено_участнику_на_подпись);
			// The participant's refusal is saved already placed and signed. Its one file carries
			// the registry number that the draft must contain.
			var refusal = new ReductionParticipantCancelContract
			{
				Reduction = contract.Reduction, Customer = contract.Customer, Contract = contract, LotParticipant = contract.LotParticipant,
				State = CommonState.ByName(CommonState.PLACED_STATE), RejectReason = "Отказываюсь от заключения", Signature = new byte[] { 1, 2, 3 }
			};
			refusal.Save();
			var file = new ReductionParticipantCancelContractFile { ReductionParticipantCancelContract = refusal,
				Content = System.Text.Encoding.UTF8.GetBytes("<NoticeInformation><RegNumber>РН-9004</RegNumber><Name>Отказ</Name></NoticeInformation>") };
			file.SetValue("Version", 1);
			file.Save();

			// The command's second argument comes back as the draft's XmlDocumentCreatorId, and a
			// failure would show in result.Exception.
			var result = (ContractCommands.CommandResult)new ContractCommands.PublishReductionParticipantCancelContractCommand(refusal.ID, 9004).Execute();

			Assert.Null(result.Exception);
			// The draft is found among OrderActions.Drafts by contract ID. Its key must also be
			// among the placed keys, and the contract moves to Отказ_поставщика.
			var draft = OrderActions.Drafts.Values.Single(d => d.ContractId.Id == contract.ID);
			Assert.Equal(9004, draft.XmlDocumentCreatorId);
			Assert.Contains("<RegNumber>РН-9004</RegNumber>", draft.IntegrationDocuments.Single().Content);
			Assert.Contains(OrderActions.Drafts.Single(d => d.Value == draft).Key, OrderActions.Placed);
			Assert.Same(ContractState.Отказ_поставщика, contract.ContractState);
		}

		[Fact]
		public void CancellingTheCustomersRefusal_TakesItOffTheContract_AndKeepsTheParticipants()
		{
			// The contract starts with a participant refusal, which the cancellation below must
			// leave in place.
			var contract = NewContract("9005", ContractState.Отказ_поставщика);
			var participantRefusal = new ReductionParticipantCancelContract { Reduction = contract.Reduction, Contract = contract, RejectReason = "Отказ участника" };
			participantRefusal.Save();
			var refusal = NewRefusal(contract, ContractRefusalCause.Отказываюсь_заключать_контракт_в_соответствии_с_ч_3_ст_9_94_ФЗ);
			// Cancelling is refused while the refusal is still being formed. Once it is placed,
			// cancelling is allowed only to the refusal's own customer.
			Assert.False(refusal.CanCancelReductionCancelContract(contract.Customer));
			refusal.State = CommonState.ByName(CommonState.PLACED_STATE);
			Assert.False(refusal.CanCancelReductionCancelContract(new Customer()));
			Assert.True(refusal.CanCancelReductionCancelContract(contract.Customer));

			// Cancelling removes the customer refusal from the store, while LoadObject still
			// returns the same participant-refusal instance.
			refusal.CancelReductionCancelContract("Участник подписал контракт");

			Assert.Null(BaseObject.LoadObject<ReductionCancelContract>(refusal.ID));
			Assert.Same(participantRefusal, BaseObject.LoadObject<ReductionParticipantCancelContract>(participantRefusal.ID));
		}
	}
}
