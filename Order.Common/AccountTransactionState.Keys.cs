using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    public partial class AccountTransactionState
    {
        /// <summary>
        /// IDs of the states in which a transaction is done, the ones balances count: executed, and a hold open or
        /// closed (a transaction awaiting execution or cancelled moves no money).
        /// </summary>
        public static int[] Done
        {
            get { return new[] { "Исполнен", "Открыта", "Закрыта" }.Select(k => TradeContext.AccountTransactionStates.GetObjectByKey(k).ObjectID).ToArray(); }
        }

        /// <summary>The state is one of the done states.</summary>
        public static bool IsDone(AccountTransactionState state)
        {
            return state != null && Done.Contains(state.ObjectID);
        }

        /// <summary>The stored cancelled state.</summary>
        public static AccountTransactionState Cancelled
        {
            get { return (AccountTransactionState)TradeContext.AccountTransactionStates.GetObjectByKey("Отменен"); }
        }
    }
}
