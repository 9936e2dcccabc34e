using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using ORM.Engine;
using static BaseTrade.CommonServices.AccountingServiceConstants.ViewNames;

namespace Order.Common
{
    /// <summary>Building the transactions query step by step and running it for one page of a list or a report.</summary>
    public partial class AccountTransactionQuery
    {
        /// <summary>Filter on the transactions themselves.</summary>
        public IFilter TransactionFilter { get; set; }

        /// <summary>The order of the rows.</summary>
        public IEnumerable<OrderByItem> OrderByItems { get; set; }

        /// <summary>A plain query over the transactions source view for the given kind of user.</summary>
        public static AccountTransactionQuery GetQuery(EnumUserType userType)
        {
            return new AccountTransactionQuery
            {
                UserType = userType,
                QueryKind = EnumQueryKind.Base,
                TableName = Ord_V_ACCOUNT_TRANSACTIONS_SRC.GetInstance().TableName
            };
        }

        public AccountTransactionQuery WithFilter(IFilter filter)
        {
            TransactionFilter = filter;
            return this;
        }

        public AccountTransactionQuery WithAccountFilter(IFilter accountFilter)
        {
            AccountFilter = accountFilter;
            return this;
        }

        public AccountTransactionQuery WithDestinationAccountFilter(IFilter destinationAccountFilter)
        {
            DestinationAccountFilter = destinationAccountFilter;
            return this;
        }

        /// <summary>
        /// One page (numbered from 1; a page size of 0 gives all rows) of the list in the given order: the transactions that
        /// pass the filter, whose account passes the account filter and whose destination account the destination filter.
        /// </summary>
        public DataTable ExecuteAsDataTable(int pageNumber, int pageSize, IEnumerable<OrderByItem> orderBy)
        {
            PageNumber = pageNumber;
            PageSize = pageSize;
            OrderByItems = orderBy;
            var filter = new Filter();
            filter.AddRange(TransactionFilter);
            if (AccountFilter != null)
                filter.AddCriterion(AccountTransactionPaths.Account.Equal(Accounts(AccountFilter), true));
            if (DestinationAccountFilter != null)
                filter.AddCriterion(AccountTransactionPaths.DestinationAccount.Equal(Accounts(DestinationAccountFilter), true));
            Filter = filter;
            if (PageSize > 0)
            {
                Limit = PageSize;
                Offset = (PageNumber - 1) * PageSize;
            }
            return (DataTable)((IQuery)this).Run();
        }

        /// <summary>The stored accounts that pass the filter.</summary>
        private static BaseCollection<Account> Accounts(IFilter filter)
        {
            var accounts = new BaseCollection<Account>();
            accounts.SetFilter(filter);
            return BaseObject.GetCollection(accounts, new PathsCollection());
        }

        /// <summary>The ORDER BY clause of the order items (OrderByItems), over the query's table.</summary>
        protected override void ParseOrderByClause(CommandBuilder builder, StringBuilder sb, SqlParameterCollection parameters, ref int joinsCounter)
        {
            var items = (OrderByItems ?? new OrderByItem[0]).ToList();
            if (items.Count > 0)
                sb.AppendFormat("ORDER BY {0} \n", string.Join(", ", items.Select(x => string.Format("[{0}].[{1}]{2}", Alias, x.Field, x.Descending ? " DESC" : ""))));
        }

        /// <summary>One page of the report: the combined query over the transaction views.</summary>
        public DataTable ExecuteAsDataTableForReport(int pageNumber, int pageSize, IEnumerable<OrderByItem> orderBy)
        {
            QueryKind = EnumQueryKind.Union;
            return ExecuteAsDataTable(pageNumber, pageSize, orderBy);
        }
    }
}
