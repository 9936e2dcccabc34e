/*
 * Walks a procedure through its life cycle and checks the action log at each step: submission to
 * customer review, approval of each customer in its list, publication, blocking and unblocking on
 * a complaint, cancellation and restoration, revisions kept as history copies, and trade guarantee
 * totals. Helpers read the log sorted by ObjectID, so expected arrays list actions in the order
 * the steps ran. Complaint cards are saved before the reduction reacts, since unblocking depends
 * on which card types the complaint has.
 */
using System;
using System.Collections;
using System.Linq;
using ORM.Engine;
using Xunit;

namespace Order.Common.Tests
{
	public class ProcedureLifeCycleTests
	{
		/// <summary>
		/// Action types sorted by ObjectID, so whole sequences can be compared in the order the
		/// tests expect them to be written.
		/// </summary>
		private static string[] Actions(Reduction reduction) =>
			BaseObject.SearchByAttributes<ReductionAction>(new Hashtable { { "Reduction", reduction } }).OrderBy(a => a.ObjectID).Select(a => a.ActionType).ToArray();

		private static ReductionAction LastAction(Reduction reduction) =>
			BaseObject.SearchByAttributes<ReductionAction>(new Hashtable { { "Reduction", reduction } }).OrderBy(a => a.ObjectID).Last();

		/// <summary>A procedure of the customer, with the customer in its list of customers.</summary>
		private static Reduction Procedure(string number, Customer customer)
		{
			// Collection ends a week ahead; the customer record saved next, with a maximum price
			// of 1000, is what Утвердить_заказчика_в_списке approves.
			var reduction = new Reduction { Number = number, Subject = "Поставка бумаги", Customer = customer, CollectionEnd = DateTime.Now.AddDays(7) };
			reduction.SaveAndSynchProcedure();
			new ReductionCustomer { Reduction = reduction, Customer = customer, MaxPrice = 1000m }.Save();
			return reduction;
		}

		/// <summary>
		/// blockReduction sets RequiredBlockReduction, which decides whether the procedure itself
		/// is blocked rather than only contract signing.
		/// </summary>
		private static ComplaintAction Card(Complaint complaint, ComplaintActionType type, bool blockReduction = false)
		{
			var card = new ComplaintAction { Complaint = complaint, Type = type, RequiredBlockReduction = blockReduction };
			card.Save();
			return card;
		}

		[Fact]
		public void Procedure_SentChangedApprovedPublishedBlockedUnblockedCancelledAndRestored()
		{
			var customer = new Customer { Name = "Заказчик 24-1" };
			customer.Save();
			var participant = new Participant { Name = "ООО Поставщик 24-1" };
			participant.Save();
			var reduction = Procedure("24-0001", customer);

			// Sending the document leaves the stage at Формируется and puts the procedure under
			// customer review.
			reduction.Документ_отправлен();
			Assert.Same(ReductionStage.Формируется, reduction.Stage);
			Assert.Same(CommonState.На_рассмотрении, reduction.CustomerManagerStatus);
			Assert.Equal(new[] { "Документ отправлен" }, Actions(reduction));

			reduction.Принять_на_рассмотрение();
			Assert.True(reduction.Вопрос_Есть_ли_в_списке_заказчик_на_утверждение(customer));
			reduction.Внесены_изменения("Изменен срок поставки");
			Assert.Equal("Изменен срок поставки", reduction.ChangeInfo);
			Assert.Equal("Изменен срок поставки", LastAction(reduction).Comment);

			// Approving the only customer in the list approves the procedure, but State stays null
			// until Размещено opens applications.
			Assert.True(reduction.Утвердить_заказчика_в_списке(customer));
			Assert.Same(CommonState.Утвержден, reduction.CustomerManagerStatus);
			Assert.Null(reduction.State);
			reduction.Размещено(false);
			Assert.Same(ReductionState.Подача_заявок, reduction.State);
			Assert.Equal(new[] { "Документ отправлен", "Принято на рассмотрение", "Внесены изменения", "Утверждено", "Размещено" }, Actions(reduction));

			// Notification recipients are the customer followed by the applicant, and
			// ParticipantsCount counts the one saved application.
			new LotParticipant { Reduction = reduction, Participant = participant, Status = LotParticipantStatus.Ожидает_рассмотрения }.Save();
			Assert.Equal(new BaseObject[] { customer, participant }, reduction.Все_получатели_писем_извещения());
			Assert.Equal(1, reduction.ParticipantsCount);

			var complaint = new Complaint { Reduction = reduction, Number = "Ж-24-1", ComplainantName = "ООО Заявитель" };
			complaint.Save();
			// Blocking with a card that requires blocking the procedure builds BlockedReason from
			// the complaint's number and complainant name and forbids changes, while contract
			// signing stays unblocked.
			reduction.Аукцион_заблокирован(Card(complaint, ComplaintActionType.Решение_о_блокировке_аукциона, true));
			Assert.True(reduction.Вопрос_Аукцион_заблокирован());
			Assert.False(reduction.Вопрос_Заключение_Контракта_заблокировано());
			Assert.Equal("Жалоба № Ж-24-1 (ООО Заявитель)", reduction.BlockedReason);
			Assert.False(reduction.Вопрос_Разрешено_вносить_изменения());

			// A decision card has to exist before unblocking; unblocking then clears the blocking
			// card, logs the same reason text and sends the applicant a message about the
			// unblocked procedure.
			Card(complaint, ComplaintActionType.Решение);
			reduction.Аукцион_разблокирован();
			Assert.False(reduction.Вопрос_Наличие_Блокировки());
			Assert.Null(reduction.BlockedComplaintAction);
			Assert.Equal("Жалоба № Ж-24-1 (ООО Заявитель)", LastAction(reduction).Comment);
			Assert.Contains(BaseObject.SearchByAttributes<MessageSend>(new Hashtable { { "Participant", participant } }),
				s => s.Message.Reduction == reduction && s.Message.Theme == "Процедура № 24-0001 разблокирована");

			// Cancellation sets both state and stage to Отменен; its action keeps the state held
			// before cancelling and the uploaded document, which also joins CancelFiles for the
			// cancellation protocol export.
			reduction.Cancel("Отказ от проведения", new byte[] { 2, 4 });
			Assert.Same(ReductionState.Отменен, reduction.State);
			Assert.Same(ReductionStage.Отменен, reduction.Stage);
			var cancellation = LastAction(reduction);
			Assert.Equal("Отмена аукциона", cancellation.ActionType);
			Assert.Same(ReductionState.Подача_заявок, cancellation.State);
			Assert.Equal(new byte[] { 2, 4 }, cancellation.DocumentFile.Content);
			Assert.Contains(cancellation.DocumentFile, reduction.CancelFiles);
			Assert.Contains("Протокол отмены</", reduction.ExportProtocolCancel(false, "ПО-24-1", null, "Отказ от проведения", 0, reduction.CancelFiles));

			// Restoring returns to Подача_заявок with stage Формируется and puts a fixed source
			// prefix before the given reason in the action comment.
			reduction.Restore("Предписание контрольного органа", null, true);
			Assert.Same(ReductionState.Подача_заявок, reduction.State);
			Assert.Same(ReductionStage.Формируется, reduction.Stage);
			Assert.Equal("Восстановлено", LastAction(reduction).ActionType);
			Assert.Equal("По сведениям ООС: Предписание контрольного органа", LastAction(reduction).Comment);
		}

		[Fact]
		public void ChangedProcedure_IsNumberedAndKeepsACopyOfItsFormerRevision()
		{
			var customer = new Customer { Name = "Заказчик 24-2" };
			customer.Save();
			var reduction = new Reduction { Subject = "Ремонт кровли", Customer = customer };
			// The number is zero-padded to four digits, 24 giving "0024".
			reduction.GenerateNumber(24);
			Assert.Equal("0024", reduction.Number);
			reduction.SaveAndSynchProcedure();
			var record = new ReductionCustomer { Reduction = reduction, Customer = customer, MaxPrice = 500m };
			record.Save();

			// A change raises ChangeNumber from 0 to 1 and saves the former revision as a separate
			// history object pointing back to this one, with its own copies of the customer
			// records carrying the same customer and price.
			reduction.Изменение();
			Assert.Equal(1, reduction.ChangeNumber);
			var former = BaseObject.LoadObject<Reduction>(reduction.ChangePrevReduction);
			Assert.NotSame(reduction, former);
			Assert.True(former.IsChangeHistory);
			Assert.Same(reduction, former.ParentReduction);
			Assert.Equal(new object[] { "0024", "Ремонт кровли", 0 }, new object[] { former.Number, former.Subject, former.ChangeNumber });
			var copied = Assert.Single(former.Заказчики_для_веба());
			Assert.NotSame(record, copied);
			Assert.Same(customer, copied.Customer);
			Assert.Equal(500m, copied.MaxPrice);
			Assert.Equal("Формирование документа", LastAction(reduction).ActionType);

			// Editing the history copy leaves the live procedure untouched; lookup by number
			// returns the latest change, version 0 returns the history copy, and an unknown
			// version returns null.
			former.Subject = "Прежняя редакция";
			Assert.Equal("Ремонт кровли", reduction.Subject);
			Assert.Same(reduction, Reduction.FetchByNumberForLastChange("0024", null));
			Assert.Same(former, Reduction.FetchByNumberAndVersion("0024", 0, null));
			Assert.Null(Reduction.FetchByNumberAndVersion("0024", 2, null));
		}

		[Fact]
		public void Unblocking_BeforeTheComplaintIsDecided_IsRefused()
		{
			var customer = new Customer { Name = "Заказчик 24-3" };
			customer.Save();
			var reduction = Procedure("24-0003", customer);
			reduction.Размещено(false);
			var complaint = new Complaint { Reduction = reduction, Number = "Ж-24-3" };
			complaint.Save();
			var block = Card(complaint, ComplaintActionType.Решение_о_блокировке_аукциона);
			// This card blocks contract signing only, so the procedure itself stays open; the
			// deadline is set so its later shift can be measured.
			block.RequiredBlockContract = true;
			reduction.SignContractDeadline = DateTime.Now.AddDays(5);
			reduction.Аукцион_заблокирован(block);
			Assert.True(reduction.Вопрос_Заключение_Контракта_заблокировано());
			Assert.False(reduction.Вопрос_Аукцион_заблокирован());
			var actions = Actions(reduction);

			// A hearing-date notice is not a decision, so unblocking is refused: the block and its
			// card stay and no action is logged.
			Card(complaint, ComplaintActionType.Уведомление_о_дате_рассмотрения_жалобы_по_существу);
			reduction.Аукцион_разблокирован();
			Assert.True(reduction.Вопрос_Заключение_Контракта_заблокировано());
			Assert.Same(block, reduction.BlockedComplaintAction);
			Assert.Equal(actions, Actions(reduction));

			var deadline = reduction.SignContractDeadline.Value;
			// With the block dated two days back, lifting it on an Отмена_блокировки card moves
			// the signing deadline later by the blocked time, 2 days, with a small margin for time
			// passing during the test.
			reduction.BlockedDate = DateTime.Now.AddDays(-2);
			Card(complaint, ComplaintActionType.Отмена_блокировки);
			reduction.Аукцион_разблокирован();
			Assert.False(reduction.Вопрос_Наличие_Блокировки());
			Assert.InRange(reduction.SignContractDeadline.Value - deadline, TimeSpan.FromDays(2), TimeSpan.FromDays(2.01));
		}

		[Fact]
		public void CustomersList_OneRejectionRejectsTheProcedureAndResubmissionAsksAgain()
		{
			var organizer = new Customer { Name = "Заказчик 24-4" };
			organizer.Save();
			var member = new Customer { Name = "Заказчик 24-5" };
			member.Save();
			var reduction = Procedure("24-0004", organizer);
			new ReductionCustomer { Reduction = reduction, Customer = member, MaxPrice = 300m }.Save();
			// Approval is refused before the list is taken under review.
			Assert.False(reduction.Утвердить_заказчика_в_списке(member));

			reduction.Принять_на_рассмотрение();
			// Approving one of two customers keeps the procedure under review, approving the same
			// customer again is refused, and one rejection rejects the whole procedure with its
			// reason logged.
			Assert.True(reduction.Утвердить_заказчика_в_списке(organizer));
			Assert.Same(CommonState.На_рассмотрении, reduction.CustomerManagerStatus);
			Assert.False(reduction.Утвердить_заказчика_в_списке(organizer));
			Assert.True(reduction.Отклонить_заказчика_в_списке(member, "Неверная цена"));
			Assert.Same(CommonState.Отклонен, reduction.CustomerManagerStatus);
			Assert.Equal("Неверная цена", LastAction(reduction).Comment);

			// Resubmission clears the rejection reason and puts the rejected customer back in
			// line, so its approval now completes the list.
			reduction.Подано_повторно();
			Assert.Null(reduction.RejectReason);
			Assert.True(reduction.Вопрос_Есть_ли_в_списке_заказчик_на_утверждение(member));
			Assert.True(reduction.Утвердить_заказчика_в_списке(member));
			Assert.Same(CommonState.Утвержден, reduction.CustomerManagerStatus);
			Assert.Equal(new[] { "Принято на рассмотрение", "Отклонено", "Подано повторно", "Утверждено" }, Actions(reduction));
		}

		[Fact]
		public void TradeGuarantee_TotalsTheCustomersThatRequireIt()
		{
			var customer = new Customer { Name = "Заказчик 24-6" };
			customer.Save();
			var reduction = Procedure("24-0006", customer);
			// Only records with TradeGuaranteeRequired count: the required 50 and its BIK are
			// totalled, the optional 70 and its BIK ignored.
			new ReductionCustomer { Reduction = reduction, Customer = customer, TradeGuaranteeRequired = true, TradeGuaranteeSum = 50m, TradeGuaranteeBIK = "044525225" }.Save();
			new ReductionCustomer { Reduction = reduction, Customer = customer, TradeGuaranteeSum = 70m, TradeGuaranteeBIK = "044525000" }.Save();
			Assert.Equal(50m, reduction.TotalTradeGuaranteeSum);
			Assert.Equal("044525225", reduction.TotalTradeGuaranteeBIK);

			// Saving a record does not refresh the total; after RecalculateTotalTradeGuaranteeData
			// it is 50 + 20 = 70, the required BIKs are joined with "; ", and the application
			// guarantee in rubles follows the total.
			new ReductionCustomer { Reduction = reduction, Customer = customer, TradeGuaranteeRequired = true, TradeGuaranteeSum = 20m, TradeGuaranteeBIK = "044030653" }.Save();
			Assert.Equal(50m, reduction.TotalTradeGuaranteeSum);
			reduction.RecalculateTotalTradeGuaranteeData();
			Assert.Equal(70m, reduction.TotalTradeGuaranteeSum);
			Assert.Equal("044525225; 044030653", reduction.TotalTradeGuaranteeBIK);
			Assert.Equal(70m, reduction.Размер_обеспечения_заявки_на_участие_в_рублях);
		}
	}
}
