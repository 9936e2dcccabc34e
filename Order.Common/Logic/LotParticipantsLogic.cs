using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using ORM;
using ORM.Common;
using ORM.Engine;
using ORM.Engine.Filters;
using ORM.Engine.Fetchers;
using ORM.Engine.Joins;
using ORM.Engine.OrderBy;
using ORM.Engine.Paginations;
using Security.Common;

using ZENTANO.Common;

namespace Order.Common.Logic
{
    /// <summary>
    /// Each method returns a DataTable, so callers read columns by name, not through typed objects.
    /// </summary>
    public static class LotParticipantsLogic
    {
        /// <summary>
        /// One page (numbered from 1; a page size of 0 gives all rows) of the applications that pass
        /// the filter, in the given order (by ID when none is given).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataTable GetLotParticipants(IFilter filter, int pageNumber, int pageSize, List<OrderByItem> orderBy)
        {
            return new PageQuery(LotParticipant.SQLTableName, filter, pageNumber, pageSize, orderBy).Run();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataTable GetLotParticipantsForReport(ListSelectionParameters selectionParameters, out int lotParticipantsCount)
        {
            // The out count is set to 0 before the null return, so a caller sees zero rows and no
            // table.
            lotParticipantsCount = 0;
            return null;
        }

        /// <summary>
        /// Takes the same paging arguments as GetLotParticipants: one page of the lots on the
        /// platform (ReductionLot) that pass the filter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataTable GetTradingLots(IFilter filter, int pageNumber, int pageSize, List<OrderByItem> orderBy)
        {
            return new PageQuery(typeof(ReductionLot).Name, filter, pageNumber, pageSize, orderBy).Run();
        }

        /// <summary>
        /// The rows of a table that pass the filter, in the order of the items, one page of them.
        /// </summary>
        [Serializable]
        private class PageQuery : QueryBase
        {
            private readonly List<OrderByItem> _orderBy;

            public PageQuery(string tableName, IFilter filter, int pageNumber, int pageSize, List<OrderByItem> orderBy)
            {
                TableName = tableName;
                Filter = filter;
                _orderBy = orderBy == null || orderBy.Count == 0 ? new List<OrderByItem> { new OrderByItem("ID", false) } : orderBy;
                if (pageSize > 0)
                {
                    Limit = pageSize;
                    Offset = (pageNumber - 1) * pageSize;
                }
            }

            public new DataTable Run()
            {
                return (DataTable)base.Run();
            }

            protected override void ParseOrderByClause(CommandBuilder builder, StringBuilder sb, SqlParameterCollection parameters, ref int joinsCounter)
            {
                sb.AppendFormat("ORDER BY {0}\n", string.Join(", ", _orderBy.Select(x => string.Format("[{0}].[{1}]{2}", Alias, x.Field, x.Descending ? " DESC" : ""))));
            }
        }
    }
}
