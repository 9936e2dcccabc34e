namespace Order.Common
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The stored balances of the account next to the ones recomputed from its transactions on the same date.
    /// </summary>
    public partial class AccountValidation
    {
        public DateTime Date { get; set; }
        public decimal AccountSum { get; set; }
        public decimal WaitingPaySum { get; set; }
        public decimal WithdrawalSum { get; set; }
        public decimal CreditLimit { get; set; }
        public List<AccountTransaction> LastTransactions { get; set; }
        public decimal AccountSumUpdated { get; set; }
        public decimal WaitingPaySumUpdated { get; set; }
        public decimal BlockedSumUpdated { get; set; }
        public decimal WithdrawalSumUpdated { get; set; }
    }
}
