using System;

namespace Order.Common.Commands.AccountTransaction
{
    /// <summary>The accounting service's operations on the transactions of the accounts.</summary>
    public interface ITransactionProcessor
    {
        /// <summary>Rolls back the unconfirmed operations among the given transaction infos.</summary>
        void RollBackUnconfirmed(int[] accountTransactionInfoIds);
    }

    /// <summary>
    /// The processor over the stored transaction infos: each unconfirmed one that can be rolled back is rolled back;
    /// one whose rollback throws is flagged with the error and the others go on.
    /// </summary>
    public class TransactionProcessor : ITransactionProcessor
    {
        public void RollBackUnconfirmed(int[] accountTransactionInfoIds)
        {
            var infos = AccountTransactionInfo.GetUnconfirmedTransactionInfos(accountTransactionInfoIds);
            foreach (var info in infos)
            {
                if (!info.CanRollback())
                    continue;
                try
                {
                    info.Rollback();
                }
                catch (Exception ex)
                {
                    info.SetRollbackFailed(ex.Message);
                }
            }
        }
    }

    public partial class RollbackUnconfirmedTransactionsCommand
    {
        /// <summary>The processor the command uses; the stored-infos processor unless the host sets another.</summary>
        public static ITransactionProcessor Processor { get; set; } = new TransactionProcessor();

        private void UseService<T>(Action<T> action) where T : class, ITransactionProcessor
        {
            action((T)Processor);
        }
    }
}
