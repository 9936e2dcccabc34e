using System;
using System.Linq;
using Xunit;

namespace Order.Common.Tests
{
	public class CreditTests
	{
		private static Account NewAccount(Etp etp, string name)
		{
			var participant = new Participant { Name = name };
			participant.Save();
			var account = new Account { Participant = participant, Etp = etp };
			account.Save();
			return account;
		}

		private static string Code(AccountTransactionType type)
		{
			return new[] { "Перевод_средств_на_другой_счет", "Вернуть_кредитные_средства_для_оплаты_услуг", "Снятие_средств" }
				.FirstOrDefault(c => TradeContext.AccountTransactionTypes.GetObjectByKey(c) == type);
		}

		[Fact]
		public void CreditTaken_BodyFeeAndInterestRepaidThroughTheAccounts()
		{
			var etp = new Etp { Name = "Площадка кредита", Code = "RTS" };
			etp.Save();
			var account = NewAccount(etp, "ООО Заемщик");
			var bankAccount = NewAccount(etp, "Банк Кредитор");
			bankAccount.Зачисление_участником_суммы_на_виртуальный_счет(50000m, "П-11-1", "Средства банка");
			var request = new CreditRequest
			{
				Procedure = new Procedure(),
				Participant = account.Participant,
				Заказчик_по_кредиту = CreditCustomerType.Заказчик,
				Дата_рассмотрения = DateTime.Today.AddDays(-30),
				OpenLot = new Lot { LotTypeParameters = new LotTypeParameters { InterestDays = 30 } }
			};
			request.Save();
			var offer = new CreditOffer
			{
				CreditRequest = request,
				CreditOrganization = bankAccount.Participant,
				CreditSum = 10000m,
				Commission = 150m,
				InterestOnCredit = 50m,
				CreditReturnDate = DateTime.Today,
				CreditOrganizationParameters = new CreditOrganizationParameters { Commission = 1.5m },
				CreditPaymentRequisites = new PaymentRequisites()
			};
			offer.Save();

			// The credit is taken: the bank transfers its sum to the borrower's account.
			bankAccount.Перевод_денег_между_счетами_c_блокировкой(offer.CreditSum, "Выдача кредита", account, null, request);
			offer.Сменить_статус(CreditOfferStatus.Кредит_получен, "Кредит получен", "Средства перечислены");

			Assert.Equal("Операция завершена", offer.Вернуть_кредит(null, account, "Возврат по выписке"));

			// Interest and commission go to the bank's account, then the body, which the bank takes off its account.
			var toBank = account.AccountTransactions.Cast<AccountTransaction>().Where(t => t.DestinationAccount == bankAccount).ToList();
			Assert.Equal(new[] { 50m, 150m, 10000m }, toBank.Select(t => t.Sum));
			Assert.Equal(new[] { "Перевод_средств_на_другой_счет", "Перевод_средств_на_другой_счет", "Вернуть_кредитные_средства_для_оплаты_услуг" },
				toBank.Select(t => Code(t.Type)));
			var withdrawal = bankAccount.AccountTransactions.Cast<AccountTransaction>().Single(t => Code(t.Type) == "Снятие_средств");
			Assert.Equal(10000m, withdrawal.Sum);
			Assert.Equal(10000m, offer.GetReturnedSum(false));
		}
	}
}
