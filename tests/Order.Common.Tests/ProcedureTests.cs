/*
 * Takes a procedure through placement, application review, trading, results and contract creation,
 * checking the questions, counts and states the Reduction reports at each stage. It then checks
 * the refusal of an early results protocol and the lookup of a synchronized procedure. Application
 * saves an application waiting for review. Protocol builds a protocol over the applications not
 * yet considered and applies one decision to each of them. PrintForm supplies the stored file that
 * the publishing calls take. The tests set Reduction.State directly to change stage, while
 * publishing a protocol moves the state on by itself.
 */
using System;
using System.Linq;
using ORM.Engine;
using Order.Common.Logic;
using Xunit;
using TimeZone = Order.Common.TimeZone;

namespace Order.Common.Tests
{
	public class ProcedureTests
	{
		private static LotParticipant Application(Reduction reduction, string inn)
		{
			var application = new LotParticipant { Reduction = reduction, ParticipantINN = inn, Status = LotParticipantStatus.Ожидает_рассмотрения };
			application.Save();
			return application;
		}

		/// <summary>A protocol of the type over the applications it considers, each with the common decision.</summary>
		private static ReductionProtocol Protocol(Reduction reduction, ProtocolType type, Func<LotParticipant, CommissionResult> decision)
		{
			// Version takes the protocol type's ID. Only applications not yet considered get
			// protocol rows, so an application added after this call is left out, which the
			// early-results test relies on.
			var protocol = new ReductionProtocol { Reduction = reduction, ProtocolType = type, Version = type.ID };
			protocol.CreateProtocolLotParticipantsForUnconsideredLotParticipants();
			foreach (ProtocolLotParticipant participant in protocol.ProtocolLotParticipants)
				participant.CommissionResult = decision(participant.LotParticipant);
			protocol.Save();
			return protocol;
		}

		private static int PrintForm()
		{
			var printForm = new DocumentFile();
			printForm.Save();
			return printForm.ObjectID;
		}

		[Fact]
		public void Procedure_LifeCycle_AnswersQuestionsTakesOffersAndPublishesProtocols()
		{
			var customer = new Customer { TimeZone = BaseObject.LoadObject<TimeZone>("Name", "МСК+4") };
			customer.Save();
			var reduction = new Reduction { Number = "15-0001", Customer = customer, DownturnTrading = true, CollectionEnd = DateTime.Now.AddDays(7) };
			reduction.SaveAndSynchProcedure();
			// An approved ReductionCustomer with MaxPrice 1000 makes all customers approved and
			// gives the starting price of 1000.
			new ReductionCustomer { Reduction = reduction, Customer = customer, MaxPrice = 1000m, State = CommonState.Утвержден }.Save();

			Assert.True(reduction.Вопрос_Разрешено_удалять());
			Assert.True(reduction.Вопрос_Все_ли_заказчики_утвердили_аукцион());
			Assert.Equal(1000m, reduction.Начальная_цена_торгов);
			// 10:00 at UTC+3 is 07:00 UTC, and the expected local 14:00 is seven hours later, in
			// the customer's time zone.
			reduction.TradeBeginDate = new DateTimeOffset(2026, 3, 2, 10, 0, 0, TimeSpan.FromHours(3));
			Assert.Equal(new DateTime(2026, 3, 2, 14, 0, 0), reduction.TradeBeginDate_Local.DateTime);

			// Placing ends deletion but still allows changes and clarification requests. The
			// customer may not see applications until their submission ends.
			reduction.Размещено(false);
			Assert.False(reduction.Вопрос_Разрешено_удалять());
			Assert.True(reduction.Вопрос_Разрешено_вносить_изменения());
			Assert.True(reduction.Вопрос_Разрешено_подавать_запрос_на_разъяснения());
			var first = Application(reduction, "7715000001");
			var second = Application(reduction, "7715000002");
			var rejected = Application(reduction, "7715000003");
			Assert.Equal(3, reduction.Получить_число_поданных_заявок);
			Assert.False(reduction.Вопрос_Можно_ли_смотреть_заявки(customer, out var reason));
			Assert.Equal("Заявки доступны после окончания подачи заявок", reason);

			// During review, changes are refused with a reason and the applications become visible
			// to the customer.
			reduction.State = ReductionState.Рассмотрение_заявок;
			Assert.False(reduction.Вопрос_Разрешено_вносить_изменения(out var changes));
			Assert.Equal("Подача заявок окончена", changes);
			Assert.True(reduction.Вопрос_Можно_ли_смотреть_заявки(customer, out _));
			var query = Protocol(reduction, ProtocolType.Протокол_рассмотрения_заявок,
				lp => lp == rejected ? CommissionResult.Отказ_в_допуске_к_участию : CommissionResult.Допущен_к_участию);
			// Publishing the query protocol returns null, moves the procedure to waiting for
			// trading and splits the applications by the commission's decision.
			Assert.Null(ReductionProtocolsLogic.PublishProtocolQuery(query.ID, PrintForm()));
			Assert.Same(ReductionState.Ожидает_начала_торгов, reduction.State);
			Assert.Equal(new BaseObject[] { first, second }, reduction.Допущенные_заявки_на_участие);
			Assert.Equal(new BaseObject[] { rejected }, reduction.Не_допущенные_заявки_на_участие);

			reduction.State = ReductionState.Идут_торги;
			Assert.False(reduction.HasAnyPriceOffers());
			// The second offer, 900, is both lower and later, so it is the best price.
			first.Index = 950m;
			first.LastOfferDate = DateTime.Now.AddMinutes(-2);
			second.Index = 900m;
			second.LastOfferDate = DateTime.Now.AddMinutes(-1);
			Assert.True(reduction.HasAnyPriceOffersExcept(first));
			Assert.Equal(900m, reduction.Лучшая_цена_торгов);
			// For the first participant, who is not leading, the test expects a recommendation of
			// 895, five below the best 900, with ranges of 850 to 895 and 900 to 950. For the
			// leader, the call returns false.
			Assert.True(reduction.Торги_Рекомендации_по_ценовому_предложению(first, out var recommended, out var from1, out var to1, out var from2, out var to2));
			Assert.Equal(new[] { 895m, 850m, 895m, 900m, 950m }, new[] { recommended, from1, to1, from2, to2 });
			Assert.False(reduction.Торги_Рекомендации_по_ценовому_предложению(second, out _, out _, out _, out _, out _));

			reduction.State = ReductionState.Подведение_итогов;
			var result = Protocol(reduction, ProtocolType.Протокол_подведения_итогов, lp => CommissionResult.Соответствует_требованиям);
			// Before the results protocol is published, the procedure is not ready for contracts.
			Assert.False(reduction.IsProtocolStateReadyForContractCreate(out _));
			Assert.Null(ReductionProtocolsLogic.PublishProtocolResult(result.ID, PrintForm()));
			// The lowest offer wins. The list of winners holds only the two admitted applications,
			// lowest first, and the contract price is the winner's 900.
			Assert.Same(second, reduction.Победитель);
			Assert.True(second.IsWinner);
			Assert.Equal(new BaseObject[] { second, first }, reduction.Получить_3x_победителей);
			Assert.Equal(900m, reduction.Цена_контракта);
			Assert.True(reduction.Вопрос_Аукцион_признан_состоявшимся());
			Assert.Same(ReductionState.Заключение_контрактов, reduction.State);
			Assert.Same(result, reduction.LastProtocol);
			result.ComputeLotParticipantCounts(out var considered, out _);
			// Only the two admitted applications are counted as considered.
			Assert.Equal(2, considered);

			Assert.True(reduction.Вопрос_может_ли_заказчик_создать_контракт(customer, out _));
			var contract = new Contract { Reduction = reduction, Customer = customer, LotParticipant = second, ContractState = ContractState.Формируется };
			contract.Save();
			// Once the customer's contract is set, another creation is refused with a reason.
			Assert.True(reduction.Задать_контракт_заказчика(customer, contract));
			Assert.False(reduction.Вопрос_может_ли_заказчик_создать_контракт(customer, out var err));
			Assert.Equal("Контракт заказчика уже создан", err);
			var record = new Контракт { Reduction = reduction, Participant = second };
			record.Save();
			// The procedure counts all contracts as concluded only once the Контракт record is
			// Published.
			Assert.False(reduction.AreAllContractsConcluded());
			record.Status = ContractProcedureStatus.Published;
			Assert.True(reduction.AreAllContractsConcluded());
		}

		[Fact]
		public void ProtocolResult_BeforeTheTradingEnds_IsRefusedWithTheReason()
		{
			// The procedure is saved during trading, with one application whose first part already
			// passes.
			var reduction = new Reduction { Number = "15-0003", State = ReductionState.Идут_торги };
			reduction.SaveAndSynchProcedure();
			var offer = Application(reduction, "7715000004");
			offer.Status = LotParticipantStatus.Первая_часть_соответствует;
			var result = Protocol(reduction, ProtocolType.Протокол_подведения_итогов, lp => CommissionResult.Соответствует_требованиям);

			// Publishing during trading returns the reason and stamps no publication date.
			Assert.Equal("Процедура не на подведении итогов", ReductionProtocolsLogic.PublishProtocolResult(result.ID, PrintForm()));
			Assert.Null(result.PublicationDate);

			reduction.State = ReductionState.Подведение_итогов;
			// This application is added after the protocol was built, so it has no row in it and
			// publication is refused.
			Application(reduction, "7715000005").Status = LotParticipantStatus.Первая_часть_соответствует;
			Assert.False(ReductionProtocolsLogic.CanPublishProtocolResult(result.ID, out var reason));
			Assert.Equal("Рассмотрены не все заявки", reason);
		}

		[Fact]
		public void SynchronizedProcedure_IsFoundByTheReductionNumber()
		{
			var customer = new Customer();
			customer.Save();
			var reduction = new Reduction { Number = "15-0002", Name = "Поставка бумаги", Customer = customer, KladrCodeRegionRF = "77" };
			// The nomenclature row is saved before the procedure is synchronized.
			new ReductionNomEquipment { Reduction = reduction, Quantity = 5, Unit = new OkeiUnit { CodeOkei = "796", Name = "шт" } }.Save();
			reduction.SaveAndSynchProcedure();
			Procedure.Synchronize(reduction);
			// Synchronized again, the procedure keeps one product for the one nomenclature row.
			Procedure.Synchronize(reduction);

			var procedure = Procedure.SelectProcedure("15-0002");
			Assert.Equal("Поставка бумаги", procedure.Name);
			Assert.Single(procedure.Productions);
			// Quantity joins the row's quantity with the unit name, Url ends with the reduction's
			// ID, and an unknown number finds nothing.
			Assert.Equal("5 шт", procedure.Quantity);
			Assert.Equal("http://127.0.0.1/procedure/" + reduction.ID, procedure.Url);
			Assert.Null(Procedure.SelectProcedure("15-0404"));
		}
	}
}
