using System;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common {
    public partial class Account {
        /// <summary>Result of a money operation on the account.</summary>
        public enum OperationResult {
            Success,
            NotEnoughBlockedFunds,
            Failed
        }

        /// <summary>The result of an operation with the exception that made it fail, if any.</summary>
        public class OperationOutcome {
            public OperationResult Result;
            public Exception Exception;
        }

        /// <summary>
        /// Releases blocked money of the account. Strict: fails when less than the sum is blocked; otherwise at most the
        /// blocked amount is released.
        /// </summary>
        public OperationResult Unblock(decimal sum, bool strict) {
            return TryUnblock(sum, strict).Result;
        }

        public OperationOutcome TryUnblock(decimal sum, bool strict) {
            if (strict && this.BlockedSum < sum)
                return new OperationOutcome { Result = OperationResult.NotEnoughBlockedFunds,
                    Exception = new InvalidOperationException("Заблокировано " + this.BlockedSum + ", требуется разблокировать " + sum) };
            try {
                var amount = strict ? sum : Math.Min(sum, this.BlockedSum);
                if (amount > 0)
                    Снятие_блокировки_средств_на_виртуальном_счете(null, amount, "Разблокирование средств");
                return new OperationOutcome { Result = OperationResult.Success };
            } catch (Exception ex) {
                return new OperationOutcome { Result = OperationResult.Failed, Exception = ex };
            }
        }

        /// <summary>Type codes of the money entering the account (deposits).</summary>
        private static readonly string[] DepositTypes = { "Зачисление_средств" };

        /// <summary>Type codes of the money leaving the account for its destination, if any (withdrawals, payments, transfers).</summary>
        private static readonly string[] DebitTypes = { "Снятие_средств", "Перевести_заказчику_свои_средства", "Перевести_для_оплаты_услуг",
            "Снятие_с_расчетного_счета_по_заявке", "Перевод_средств_на_другой_счет", "Вернуть_кредитные_средства_для_оплаты_услуг" };

        /// <summary>Type codes of the holds on the account's money (the reblocking for the customer too, which its return releases).</summary>
        private static readonly string[] HoldTypes = { "Блокирование_средств", "Блокирование_суммы_на_30_дней", "Сумма_заблокирована_на_оплату",
            "Блокирование_в_рамках_подачи_заявки", "Блокирование_в_рамках_подачи_заявки_на_несколько_лотов", "Блокирование_денег_для_перевода_организатору",
            "Сумма_переблокирована_для_перечисления_заказчику" };

        /// <summary>Type codes that release held money: the unblocking, and the payments and returns made from held money.</summary>
        private static readonly string[] ReleaseTypes = { "Снятие_блокировки_средств", "Перевести_для_оплаты_услуг", "Снятие_с_расчетного_счета_по_заявке",
            "Вернуть_кредитные_средства_для_оплаты_услуг", "Вернуть_на_счет_участника_блокируемые_к_перечислению_заказчику" };

        /// <summary>
        /// What a transaction does to the balances of the accounts for which ours holds (one account, or the accounts of a
        /// participant): a deposit enters Sum; a debit leaves its account and enters its destination (nothing moves between two
        /// of ours); a hold raises BlockedSum of its account and a release lowers it. WithdrawalSum is the money that left.
        /// </summary>
        internal static Balance Effect(AccountTransaction trans, Func<Account, bool> ours) {
            var effect = new Balance();
            var from = trans.Account != null && ours(trans.Account);
            var to = trans.DestinationAccount != null && ours(trans.DestinationAccount);
            if (from && IsOf(trans, DepositTypes))
                effect.Sum += trans.Sum;
            if (from != to && IsOf(trans, DebitTypes)) {
                effect.Sum += from ? -trans.Sum : trans.Sum;
                effect.WithdrawalSum += from ? trans.Sum : 0;
            }
            if (from && IsOf(trans, HoldTypes))
                effect.BlockedSum += trans.Sum;
            if (from && IsOf(trans, ReleaseTypes))
                effect.BlockedSum -= trans.Sum;
            return effect;
        }

        private static bool IsOf(AccountTransaction trans, string[] typeCodes) {
            return trans.Type != null && typeCodes.Any(c => TradeContext.AccountTransactionTypes.GetObjectByKey(c).ObjectID == trans.Type.ObjectID);
        }

        /// <summary>The same account: the same object, or the same stored row.</summary>
        internal static bool Same(Account a, Account b) {
            return ReferenceEquals(a, b) || a != null && b != null && a.ID != 0 && a.ID == b.ID;
        }

        /// <summary>The open transactions (state "Открыта") of the given types (IDs as text) on the participants' accounts.</summary>
        private static List<BaseObject> GetTransactionListForBlockingFunds(params string[] typeIds) {
            var open = TradeContext.AccountTransactionStates.GetObjectByKey("Открыта").ObjectID;
            return ORManager.GetObjectCollection(new Criteria(typeof(AccountTransaction), new Filter(
                Criterion.IsNotNull("Account"), Criterion.Equal("State.ID", open), Criterion.Create("Type.ID", typeIds, CriterionOperator.In))));
        }
    }
}
