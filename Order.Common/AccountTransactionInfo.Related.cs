namespace Order.Common
{
    public partial class AccountTransactionInfo
    {
        public AccountTransactionInfo()
        {
        }

        /// <summary>
        /// An info that the transaction booked before belongs to (e.g. the withdrawal behind a credit return), so that the
        /// operation confirms or rolls back with it; the transaction is stored with the info.
        /// </summary>
        public AccountTransactionInfo(AccountTransaction relatedTransaction)
        {
            this.AccountTransactions.Add(relatedTransaction);
        }
    }
}
