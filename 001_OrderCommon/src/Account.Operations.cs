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

        /// <summary>The open transactions (state "Открыта") of the given types (IDs as text) on the participants' accounts.</summary>
        private static List<BaseObject> GetTransactionListForBlockingFunds(params string[] typeIds) {
            var open = TradeContext.AccountTransactionStates.GetObjectByKey("Открыта").ObjectID;
            return ORManager.GetObjectCollection(new Criteria(typeof(AccountTransaction), new Filter(
                Criterion.IsNotNull("Account"), Criterion.Equal("State.ID", open), Criterion.Create("Type.ID", typeIds, CriterionOperator.In))));
        }
    }
}
