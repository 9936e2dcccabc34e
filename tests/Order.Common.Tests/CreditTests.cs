/*
 * Tests credit handling between participant accounts on one platform. Each party's account is
 * saved with its participant, and balances move through crediting, blocking, transfer and return
 * operations. The first test traces a credit from offer to return and checks every Sum and
 * BlockedSum. The others cover the credit protocol and its history, promotion code checks, the
 * credit agreement signature, and letters to the bank and the borrower.
 */
using System;
using System.Linq;
using Xunit;

namespace Order.Common.Tests
{
	public class CreditTests
	{
		/// <summary>
		/// Saves a participant with RuleLevel 1 and an account tying it to the given platform;
		/// every party in these tests gets its account this way.
		/// </summary>
		private static Account NewAccount(Etp etp, string name)
		{
			var participant = new Participant { Name = name, RuleLevel = 1 };
			participant.Save();
			var account = new Account { Participant = participant, Etp = etp };
			account.Save();
			return account;
		}

		/// <summary>
		/// Maps a transaction type back to one of three codes by fetching each code's object from
		/// the type table and comparing it with ==. Any other type yields null.
		/// </summary>
		private static string Code(AccountTransactionType type)
		{
			return new[] { "Перевод_средств_на_другой_счет", "Вернуть_кредитные_средства_для_оплаты_услуг", "Снятие_средств" }
				.FirstOrDefault(c => TradeContext.AccountTransactionTypes.GetObjectByKey(c) == type);
		}

		[Fact]
		public void CreditIssuedAndReturned_EveryPartysBalanceFollowsTheTerms()
		{
			var etp = new Etp { Name = "Площадка кредита", Code = "RTS" };
			etp.Save();
			var account = NewAccount(etp, "ООО Заемщик");
			var bankAccount = NewAccount(etp, "Банк Кредитор");
			var organizerAccount = NewAccount(etp, "Организатор процедуры");
			// The bank starts with 50000, enough to issue the 10000 credit.
			bankAccount.Зачисление_участником_суммы_на_виртуальный_счет(50000m, "П-11-1", "Средства банка");
			var request = new CreditRequest
			{
				Procedure = new Procedure { Organizer = organizerAccount.Participant },
				Participant = account.Participant,
				Заказчик_по_кредиту = CreditCustomerType.Заказчик,
				Дата_рассмотрения = DateTime.Today.AddDays(-30),
				OpenLot = new Lot { LotTypeParameters = new LotTypeParameters { InterestRate = 40m, InterestDays = 30 } }
			};
			request.Save();
			var offer = new CreditOffer
			{
				CreditRequest = request,
				CreditOrganization = bankAccount.Participant,
				CreditSum = 10000m,
				InitialDeposit = 1000m,
				Commission = 150m,
				InterestOnCredit = 50m,
				CreditReturnDate = DateTime.Today,
				CreditOrganizationParameters = new CreditOrganizationParameters { Commission = 1.5m },
				CreditPaymentRequisites = new PaymentRequisites()
			};
			offer.Save();

			// The offer is accepted with the block of its deposit and contract fee.
			var reduction = new Reduction { UnblockSum = offer.Сумма_разблокировки_при_возврате };
			reduction.Save();
			// After 3000 is credited, the acceptance block takes all of it: BlockedSum goes from 0
			// to 3000 while Sum stays 3000.
			account.Зачисление_участником_суммы_на_виртуальный_счет(3000m, "П-11-2", "Средства заемщика");
			account.Блокирование_средств_на_виртуальном_счете(reduction, offer.Сумма_блокировки_для_акцепта, "Акцепт оферты");
			Assert.Equal(3000m, account.BlockedSum);

			// The credit leaves the bank and arrives held on the borrower's account; the acceptance block is released.
			bankAccount.Перевод_денег_между_счетами_c_блокировкой(offer.CreditSum, "Выдача кредита", account, null, request);
			// The credit arrives blocked. The bank goes from 50000 to 40000, while the borrower's
			// Sum goes from 3000 to 13000 and its BlockedSum from 3000 to 13000.
			Assert.Equal((40000m, 0m), (bankAccount.Sum, bankAccount.BlockedSum));
			Assert.Equal((13000m, 13000m), (account.Sum, account.BlockedSum));
			// While money is blocked, the account matches the blocked-money criteria; after the
			// return it no longer does.
			Assert.Contains(account, ORM.Engine.ORManager.GetObjectCollection(Participant.GetShowBlockedMoneyCriteria()).Cast<Account>());
			offer.Разблокировать_средства_акцепт_оферты(account, reduction, "Кредит получен", "Акцепт");
			// Releasing the acceptance block frees its 3000, leaving only the 10000 credit
			// blocked.
			Assert.Equal((13000m, 10000m), (account.Sum, account.BlockedSum));

			Assert.Equal("Операция завершена", offer.Вернуть_кредит(null, account, "Возврат по выписке"));

			// Interest 50 and commission 150 go to the bank, the body 10000 returns to it (releasing the held credit) and is
			// taken off to the credit's requisites; the bank pays the organiser its interest of 40 for the 30 days.
			var toBank = account.AccountTransactions.Cast<AccountTransaction>().Where(t => t.DestinationAccount == bankAccount).ToList();
			// Only transactions whose destination is the bank are kept, in stored order: interest,
			// commission, then body.
			Assert.Equal(new[] { 50m, 150m, 10000m }, toBank.Select(t => t.Sum));
			Assert.Equal(new[] { "Перевод_средств_на_другой_счет", "Перевод_средств_на_другой_счет", "Вернуть_кредитные_средства_для_оплаты_услуг" },
				toBank.Select(t => Code(t.Type)));
			Assert.All(toBank, t => Assert.Equal("Исполнен", t.State.Name));
			Assert.True(toBank.Last().AccountTransactionInfo.IsConfirmed);
			Assert.Equal(10000m, bankAccount.AccountTransactions.Cast<AccountTransaction>().Single(t => Code(t.Type) == "Снятие_средств").Sum);
			// Borrower: 13000 - 50 - 150 - 10000 = 2800, with nothing left blocked.
			Assert.Equal((2800m, 0m), (account.Sum, account.BlockedSum));
			// Bank: 40000 + 50 + 150 + 10000 - 10000 withdrawn - 40 paid to the organiser = 40160.
			Assert.Equal((40160m, 0m), (bankAccount.Sum, bankAccount.BlockedSum));
			Assert.DoesNotContain(account, ORM.Engine.ORManager.GetObjectCollection(Participant.GetShowBlockedMoneyCriteria()).Cast<Account>());
			Assert.Equal(40m, organizerAccount.Sum);
			// The returned sum is the 10000 body, without interest or commission.
			Assert.Equal(10000m, offer.GetReturnedSum(false));

			// The balances recomputed from the stored transactions agree.
			account.Обновить_статус_счета();
			// Recomputing from the stored transactions gives the same 2800 and 0, so the running
			// balances matched the history.
			Assert.Equal((2800m, 0m), (account.Sum, account.BlockedSum));
		}

		[Fact]
		public void CreditRequest_FindsItsProtocolThroughTheOffer_ListsItAndItsHistory()
		{
			var etp = new Etp { Name = "Площадка протоколов", Code = "RTS" };
			etp.Save();
			var supplier = NewAccount(etp, "ООО Поставщик протокола").Participant;
			var bank = NewAccount(etp, "Банк протокола").Participant;
			var request = new CreditRequest { Procedure = new Procedure(), Participant = supplier, CreditRequestStatus = new CreditRequestStatus(null, 1) };
			request.Save();
			var offer = new CreditOffer { CreditRequest = request, CreditOrganization = bank, EvaluationResult = false };
			offer.Save();

			// The first entry creates the protocol for this bank. A later entry for the same bank
			// reuses it, so the request ends with a single protocol.
			var entry = request.CreateCreditProtocolEntry(supplier, bank, offer, "Оферта", false, false, null);
			Assert.Same(entry.CreditProtocol, request.GetCreditProtocol(bank));
			Assert.Same(entry.CreditProtocol, request.CreateCreditProtocolEntry(supplier, bank, offer, "Уточнение", false, false, null).CreditProtocol);
			Assert.Same(entry.CreditProtocol, request.GetCreditProtocols().Single());

			// The bank's message revokes the offer: the flag is copied into the history's protocol.
			var message = new Message { MarkAsRevokingCreditOffer = true };
			message.Save();
			// A bank-initiated entry carries the revoking message. The history's protocol then
			// shows both CreditOfferRevokedFlag and RequestForReturnCredit set.
			CreditProtocol.AddCreditProtocolEntry(request, offer, CreditProtocolInitiator.Банк, message, true);
			var history = (CreditProtocol)CreditProtocol.GetCreditProtocolHistory(request.ID, bank.ID).Single();
			Assert.True(history.CreditOfferRevokedFlag);
			Assert.True(history.RequestForReturnCredit);

			// A promotion code given with the request is activated when the bank's offer is confirmed in the protocol.
			var code = new CreditPromotionCode { CreditRequest = request, CreditOrganization = bank, Value = "КР-" + request.ID, ValidThroughDate = DateTime.Today.AddDays(5) };
			code.Save();
			Assert.True(request.Промокод_верный(code.Value, DateTime.Today));
			Assert.False(request.Промокод_активирован(code.Value, DateTime.Today));
			request.CreateCreditProtocolEntry(supplier, bank, offer, "Оферта с промокодом", false, false, null);
			Assert.True(request.Промокод_активирован(code.Value, DateTime.Today));
			Assert.Same(request, code.UsedByCreditRequest);
		}

		[Fact]
		public void CreditChecks_WrongExpiredOrTakenPromotionCodeAndUnsignedAgreementAreRefused()
		{
			var etp = new Etp { Name = "Площадка промокодов", Code = "RTS" };
			etp.Save();
			var supplier = NewAccount(etp, "ООО Поставщик с промокодом").Participant;
			var bank = NewAccount(etp, "Банк промокодов").Participant;
			var first = new CreditRequest { Procedure = new Procedure(), Participant = supplier };
			first.Save();
			var second = new CreditRequest { Procedure = new Procedure(), Participant = supplier };
			second.Save();
			// A single-use code issued by the bank, valid for five days and not yet tied to any
			// request.
			var code = new CreditPromotionCode { CreditOrganization = bank, Value = "ПК-" + first.ID, ValidThroughDate = DateTime.Today.AddDays(5),
				PromotionCodeType = PromotionCodeType.Одноразовый_промо_код };
			code.Save();

			Assert.True(supplier.Промокод_существует(first.ID, code.Value, DateTime.Today, bank.ID));
			Assert.True(supplier.Заявка_на_кредит_проходит_по_промокоду(first.ID, code.Value, DateTime.Today));
			// Refused cases: a different value, a date past ValidThroughDate, or an issuer ID that
			// is not the bank's.
			Assert.False(supplier.Промокод_существует(first.ID, code.Value + "-0", DateTime.Today, bank.ID));
			Assert.False(supplier.Заявка_на_кредит_проходит_по_промокоду(first.ID, code.Value + "-0", DateTime.Today));
			Assert.False(supplier.Промокод_существует(first.ID, code.Value, DateTime.Today.AddDays(6), bank.ID));
			Assert.False(supplier.Промокод_существует(first.ID, code.Value, DateTime.Today, supplier.ID));

			// A single-use code taken by one request does not pass for another.
			code.IsUsed = true;
			code.UsedByCreditRequest = first;
			code.Save();
			// Once the code is used by the first request, it still passes for that request but not
			// for the second.
			Assert.True(supplier.Заявка_на_кредит_проходит_по_промокоду(first.ID, code.Value, DateTime.Today, bank.ID));
			Assert.False(supplier.Заявка_на_кредит_проходит_по_промокоду(second.ID, code.Value, DateTime.Today, bank.ID));

			// Without CreditOrder the agreement is unsigned; a file holding signature bytes makes
			// it signed.
			Assert.False(supplier.Подписано_Соглашение_по_кредитам());
			supplier.CreditOrder = new ParticipantFile { Participant = supplier, Signature = new byte[] { 1 } };
			Assert.True(supplier.Подписано_Соглашение_по_кредитам());
		}

		[Fact]
		public void CreditNotifications_TheBankIsToldOfTheRequest_TheParticipantOfItsCreditLimit()
		{
			var etp = new Etp { Name = "Площадка уведомлений", Code = "RTS" };
			etp.Save();
			var account = NewAccount(etp, "ООО Поставщик уведомлений");
			var bank = NewAccount(etp, "Банк уведомлений").Participant;
			var request = new CreditRequest { Procedure = new Procedure(), Participant = account.Participant, Number = "К-7", CreditSum = 2500m };
			request.Save();
			// Sets the borrower's credit limit to 700 before the letters are sent.
			account.Установка_кредитного_лимита(700m, "Лимит");

			bank.SendNotificationsAboutCreditRequests(request);
			account.Participant.SendNotificationAboutCreditLimit(account);

			// Letters are found through MessageSend rows for the receiving participant, and Single
			// requires exactly one each.
			var toBank = ORM.Engine.BaseObject.SearchByAttributes<MessageSend>(new System.Collections.Hashtable { { "Participant", bank } }).Single().Message;
			Assert.Contains("К-7", toBank.MessageText);
			Assert.Contains("ООО Поставщик уведомлений", toBank.MessageText);
			var toParticipant = ORM.Engine.BaseObject.SearchByAttributes<MessageSend>(new System.Collections.Hashtable { { "Participant", account.Participant } }).Single().Message;
			Assert.Contains(account.Number, toParticipant.MessageText);
			// The "n" format follows the current culture, the same one the letter is built under,
			// so the texts match.
			Assert.Contains(700m.ToString("n"), toParticipant.MessageText);
		}
	}
}
