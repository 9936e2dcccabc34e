namespace Order.Common
{
    public partial class AccountTransactionInfo
    {
        public AccountTransactionInfo()
        {
        }

        /// <summary>An info that refers to the transaction booked before (e.g. the withdrawal behind a credit return).</summary>
        public AccountTransactionInfo(AccountTransaction relatedTransaction)
        {
            this.SetRaw("LastBlockingTransaction", relatedTransaction);
        }
    }
}
