/*
 * Checks a participant's virtual account: deposits, blocking, billing operations with a rollback
 * command, the filtered transaction lists of TransactionsLogic and massive withdrawal. Each test
 * builds a fresh account with NewAccount, runs operations on it and asserts totals that can be
 * traced from the amounts it deposits, blocks and withdraws.
 */
using System;
using System.Data;
using System.Linq;
using Order.Common.Logic;
using ORM.Engine;
using Xunit;

namespace Order.Common.Tests
{
	public class AccountTests
	{
		/// <summary>
		/// Saves the platform and the participant before the account that refers to them.
		/// </summary>
		private static Account NewAccount(string name)
		{
			var etp = new Etp { Name = "Площадка " + name, Code = "RTS" };
			etp.Save();
			var participant = new Participant { Name = name };
			participant.Save();
			var account = new Account { Participant = participant, Etp = etp };
			account.Save();
			return account;
		}

		[Fact]
		public void DepositThenBlock_MovesSumAndBlockedSum_AndTheRecomputeAgrees()
		{
			var account = NewAccount("ООО Баланс");
			account.Зачисление_участником_суммы_на_виртуальный_счет(1000m, "П-10-1", "Пополнение");
			var block = account.Блокирование_средств_на_виртуальном_счете(null, 300m, "Обеспечение заявки");

			Assert.Equal(1000m, account.Sum);
			Assert.Equal(300m, account.BlockedSum);
			// No credit limit is set, so the free amount is the 1000 deposited minus the 300
			// blocked.
			Assert.Equal(700m, account.SumWithCreditLimit);
			Assert.Equal(0m, block.BeforeBlockedSum);
			Assert.Equal(300m, block.AfterBlockedSum);
			// Unblocking releases 100 of the 300.
			Assert.Equal(Account.OperationResult.Success, account.Unblock(100m, true));
			Assert.Equal(200m, account.BlockedSum);

			// With both fields zeroed in memory, the status update is expected to bring back 1000
			// and 200.
			account.Sum = 0m;
			account.BlockedSum = 0m;
			account.Обновить_статус_счета();
			Assert.Equal(1000m, account.Sum);
			Assert.Equal(200m, account.BlockedSum);
		}

		[Fact]
		public void Block_MoreThanBalanceAndCreditLimit_IsRefused()
		{
			var account = NewAccount("ООО Отказ");
			account.Зачисление_участником_суммы_на_виртуальный_счет(500m, "П-10-2", "Пополнение");
			account.Установка_кредитного_лимита(200m, "Кредитный лимит");

			// 701 is one over the 500 deposited plus the 200 credit limit, so it is refused and
			// blocks nothing; exactly 700 then passes.
			var refused = Assert.Throws<Exception>(() => account.Блокирование_средств_на_виртуальном_счете(null, 701m, "Сверх остатка"));
			Assert.Equal("Недостаточно средств!", refused.Message);
			Assert.Equal(0m, account.BlockedSum);
			account.Блокирование_средств_на_виртуальном_счете(null, 700m, "Остаток с кредитом");
			Assert.Equal(700m, account.BlockedSum);
		}

		[Fact]
		public void BillingOperations_ConfirmedOneExecutes_TheCommandRollsBackTheUnconfirmedOne()
		{
			var account = NewAccount("ООО Биллинг");
			account.Зачисление_участником_суммы_на_виртуальный_счет(1000m, "П-10-3", "Пополнение");
			var paid = AccountTransactionInfo.Create(101, 102, 103, AccountTransactionFundsPurpose.Комиссия_площадки, null);
			paid.SetBusinessOperationSum(100m);
			account.Сумма_заблокирована_на_оплату(null, 100m, "Блокирование на оплату", paid);
			var payment = account.Перевод_средств_на_счет_оплаты_услуг(null, 100m, "Оплата услуг", paid);
			var held = AccountTransactionInfo.Create(201, 202, 203, AccountTransactionFundsPurpose.Обеспечение_заявки, null);
			var hold = account.Сумма_заблокирована_на_оплату(null, 200m, "Обеспечение", held);
			// 100 blocked for the paid service plus 200 held.
			Assert.Equal(300m, account.BlockedSum);

			Assert.True(paid.CanConfirm());
			// Confirming executes the transfer: Sum drops to 900, the 100 leaves BlockedSum, and
			// the info can no longer be rolled back.
			paid.Confirm();
			Assert.Equal("Исполнен", payment.State.Name);
			Assert.Equal(900m, account.Sum);
			Assert.Equal(200m, account.BlockedSum);
			Assert.False(paid.CanRollback());

			// Of the two IDs, only the unconfirmed held info is rolled back: its hold is
			// cancelled, the last 200 is released and Sum stays 900.
			new Commands.AccountTransaction.RollbackUnconfirmedTransactionsCommand(paid.ID, held.ID).Execute();

			Assert.True(held.IsRollbacked);
			Assert.False(paid.IsRollbacked);
			Assert.Same(AccountTransactionState.Cancelled, hold.State);
			Assert.Equal(900m, account.Sum);
			Assert.Equal(0m, account.BlockedSum);
			Assert.Empty(AccountTransactionInfo.GetUnconfirmedTransactionInfos(new[] { paid.ID, held.ID }));
		}

		[Fact]
		public void TransactionList_OneAccountsPage_FilteredOrderedAndPaged()
		{
			var account = NewAccount("ООО Выписка");
			var other = NewAccount("ООО Соседний");
			foreach (var sum in new[] { 10m, 30m, 20m, 40m })
				account.Зачисление_участником_суммы_на_виртуальный_счет(sum, "В-10-" + sum, "Пополнение");
			other.Зачисление_участником_суммы_на_виртуальный_счет(25m, "В-10-25", "Пополнение");
			var ofAccount = new Filter(Criterion.Equal("ID", account.ID));

			// Ordered with true, the four rows run 40, 30, 20 | 10, so page 2 of size 3 is 10
			// alone. The report, ordered with false, gives 10, 20, 30, and the other account's 25
			// is filtered out.
			var page = TransactionsLogic.GetTransactions(null, ofAccount, null, 2, 3, new[] { new OrderByItem("Sum", true) });
			var report = TransactionsLogic.GetTransactionsForReport(null, ofAccount, null, 1, 3, new[] { new OrderByItem("Sum", false) });

			Assert.Equal(new[] { 10m }, page.Rows.Cast<DataRow>().Select(r => (decimal)r["Sum"]));
			Assert.Equal(new[] { 10m, 20m, 30m }, report.Rows.Cast<DataRow>().Select(r => (decimal)r["Sum"]));
			Assert.All(report.Rows.Cast<DataRow>(), r => Assert.Equal(account.ID, r["Account"]));
		}

		[Fact]
		public void MassiveWithdraw_AnalysisOnlyCounts_ThenTheWithdrawalsAreExecuted()
		{
			var account = NewAccount("ООО Вывод");
			account.Зачисление_участником_суммы_на_виртуальный_счет(1000m, "П-10-5", "Пополнение");
			var first = account.Снятие_участником_суммы_с_виртуального_счета(100m, "Возврат", null);
			var second = account.Снятие_участником_суммы_с_виртуального_счета(250m, "Возврат", null);
			var date = new DateTime(2024, 3, 1);

			// With the flag true the call only counts: two withdrawals, 100 + 250 = 350, and Sum
			// stays 1000.
			TransactionsLogic.MassiveWithdraw(first.ID, second.ID, date, true, account.Etp.ID, null, out var amount, out var count);
			Assert.Equal(350m, amount);
			Assert.Equal(2, count);
			Assert.Equal(1000m, account.Sum);

			// With false the withdrawals are executed: Sum falls by 350 to 650.
			TransactionsLogic.MassiveWithdraw(first.ID, second.ID, date, false, account.Etp.ID, null, out amount, out count);
			Assert.Equal(650m, account.Sum);
			Assert.Equal(date, second.ActionDate);
			Assert.Equal("Исполнен", second.State.Name);
		}
	}
}
