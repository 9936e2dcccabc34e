using System.Collections.Generic;
using System.Data;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>Building the transactions query step by step and running it for one page of a list or a report.</summary>
    public partial class AccountTransactionQuery
    {
        /// <summary>Filter on the transactions themselves.</summary>
        public IFilter TransactionFilter { get; set; }

        /// <summary>The order of the rows.</summary>
        public IEnumerable<OrderByItem> OrderByItems { get; set; }

        /// <summary>A plain query for the given kind of user.</summary>
        public static AccountTransactionQuery GetQuery(EnumUserType userType)
        {
            return new AccountTransactionQuery { UserType = userType, QueryKind = EnumQueryKind.Base };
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

        /// <summary>One page of the list in the given order.</summary>
        public DataTable ExecuteAsDataTable(int pageNumber, int pageSize, IEnumerable<OrderByItem> orderBy)
        {
            PageNumber = pageNumber;
            PageSize = pageSize;
            OrderByItems = orderBy;
            return (DataTable)((IQuery)this).Run();
        }

        /// <summary>One page of the report: the combined query over the transaction views.</summary>
        public DataTable ExecuteAsDataTableForReport(int pageNumber, int pageSize, IEnumerable<OrderByItem> orderBy)
        {
            QueryKind = EnumQueryKind.Union;
            return ExecuteAsDataTable(pageNumber, pageSize, orderBy);
        }
    }
}
