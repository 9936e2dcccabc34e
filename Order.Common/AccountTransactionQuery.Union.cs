using ORM.Engine;

namespace Order.Common
{
    public partial class AccountTransactionQuery
    {
        /// <summary>How the query is built: over the transactions table, or combined over the transaction views.</summary>
        public enum EnumQueryKind
        {
            Base,
            Union
        }

        /// <summary>
        /// The combined query over the transactions source view, under this query's condition, order and page.
        /// </summary>
        private IQuery CreateQuery()
        {
            var query = new AccountTransactionViewQuery
            {
                ViewType = AccountTransactionViewType.AccountTransactionViewFirst,
                Filter = Filter,
                Limit = Limit,
                Offset = Offset,
                OrderByItems = OrderByItems
            };
            return query;
        }
    }
}
