/*
 * Extends the list selection parameters with two separately settable filters, one on the account
 * and one on the destination account, and is marked serializable so it can travel with them.
 */
namespace Order.Common.Logic
{
    using System;
    using ORM.Engine;

    [Serializable]
    public class AccountTransactionSelectionParameters : ListSelectionParameters
    {
        private IFilter _accountFilter;
        private IFilter _destinationAccountFilter;

        public IFilter AccountFilter
        {
            get { return _accountFilter; }
            set { _accountFilter = value; }
        }

        public IFilter DestinationAccountFilter
        {
            get { return _destinationAccountFilter; }
            set { _destinationAccountFilter = value; }
        }
    }
}
