using System.Collections.Generic;
using System.Data;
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
        /// Always returns null regardless of filter, page or ordering, so callers must guard before
        /// reading rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataTable GetLotParticipants(IFilter filter, int pageNumber, int pageSize, List<OrderByItem> orderBy)
        {
            return null;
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
        /// Takes the same paging arguments as GetLotParticipants and always returns null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DataTable GetTradingLots(IFilter filter, int pageNumber, int pageSize, List<OrderByItem> orderBy)
        {
            return null;
        }
    }
}
