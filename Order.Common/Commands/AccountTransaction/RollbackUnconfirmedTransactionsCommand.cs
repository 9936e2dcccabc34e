/*
 * Serializable command that passes a set of account transaction info ids to the
 * RollBackUnconfirmed method of the ITransactionProcessor service and returns null. The
 * constructors accept a single id, a params array, or any sequence of ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common.Commands.AccountTransaction
{
    /// <summary>
    /// Откатывает уже неподтвержденные финансовые операции
    /// </summary>
    [Serializable]
    public partial class RollbackUnconfirmedTransactionsCommand : ICommand
    {
        public int[] AccountTransactionInfoIds { get; set; }

        public RollbackUnconfirmedTransactionsCommand(int accountTransactionInfoId)
        {
            this.AccountTransactionInfoIds = new [] {accountTransactionInfoId};
        }

        public RollbackUnconfirmedTransactionsCommand(params int[] accountTransactionInfoIds)
        {
            this.AccountTransactionInfoIds = accountTransactionInfoIds;
        }

        public RollbackUnconfirmedTransactionsCommand(IEnumerable<int> accountTransactionInfoIds)
        {
            // A null sequence leaves AccountTransactionInfoIds null rather than empty; otherwise
            // the ids are copied into a new array, so later changes to the source sequence do not
            // reach the command.
            this.AccountTransactionInfoIds = accountTransactionInfoIds?.ToArray();
        }

        public object Execute()
        {
            this.UseService<ITransactionProcessor>(this.RollbackUnconfirmed);

            return null;
        }

        private void RollbackUnconfirmed(ITransactionProcessor transactionProcessor)
        {
            transactionProcessor.RollBackUnconfirmed(this.AccountTransactionInfoIds);
        }
    }
}
