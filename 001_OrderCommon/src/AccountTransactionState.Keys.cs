using ORM.Engine;

namespace Order.Common
{
    public partial class AccountTransactionState
    {
        /// <summary>ID of the executed state, the one balances count.</summary>
        public static int Done
        {
            get { return TradeContext.AccountTransactionStates.GetObjectByKey("Исполнен").ObjectID; }
        }

        /// <summary>The stored cancelled state.</summary>
        public static AccountTransactionState Cancelled
        {
            get { return (AccountTransactionState)TradeContext.AccountTransactionStates.GetObjectByKey("Отменен"); }
        }
    }

    public partial class AccountTransactionType
    {
        /// <summary>ID of the type that cancels a payment for services.</summary>
        public static int CanceledService
        {
            get { return TradeContext.AccountTransactionTypes.GetObjectByKey("Отмена_оплаты_услуг").ObjectID; }
        }
    }
}
