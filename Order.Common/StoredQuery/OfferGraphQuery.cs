/*
 * Turns a ContractsQueryParameters object into a stored-procedure command for the offers graph,
 * then re-sorts the returned data afterwards. GetQuery maps every filter property of the
 * parameters onto a named SQL parameter, and it turns off paging on the passed object itself.
 * RunServerPostProcessing takes the same kind of parameters object and replaces the response with
 * a re-ordered result. The sort field comes from GetFieldNameForOrderBy. GetOrderString is a
 * static helper that builds an ORDER BY clause text from order items.
 */
#define FOR_SQL_SERVER2008
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using ZENTANO.Common;
using ORM.Engine;
using ORM.Engine.StoredParams;
using TELSAVEL.Web.Common.Logging;

namespace Order.Common.StoredQuery
{
    /// <summary>
    /// Запрос на получение всех договоров
    /// </summary>
    [Serializable]
    internal class OfferGraphQuery : IStoredQuery
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // The name the query is requested by and the procedure it runs.
            return StoredQueries.ReductionOffersForGraph + " (" + StoredProcedure.ReductionOffersForGraph.Name + ")";
        }

        /// <summary>
        /// Builds a new command each time it is called. The command has no connection attached, so
        /// the caller must supply one before running it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlCommand GetQuery(StoredParams parameters)
        {
            // The parameters must be a ContractsQueryParameters. Any other type makes the as-cast
            // yield null, and the next line then throws a NullReferenceException.
            ContractsQueryParameters p = parameters as ContractsQueryParameters;
            // This writes to the caller's own object, so paging stays disabled on it after the
            // call returns.
            p.PagingEnabled = false;

            SqlCommand command = new SqlCommand(StoredProcedure.ReductionOffersForGraph.Name) { CommandType = CommandType.StoredProcedure };
            command.Parameters.AddCommonFieldsToSqlCommand(p);
            // The free-text Query is sent under the contract-name field. A fresh GUID string is
            // generated on every call. The state arrays are sent as comma-joined text, so {1, 5}
            // becomes "1,5", while a null array stays null. The participant id goes to the
            // offer-member field.
            command.Parameters.AddRange(new[]
                                            {
                                                new SqlParameter(FieldNames.ContractName, p.Query),
                                                new SqlParameter("@GUID", Guid.NewGuid().ToString()),
                                                new SqlParameter(FieldNames.IsUser, p.IsUser),
                                                new SqlParameter(FieldNames.ShowAttantionColumn, p.ShowAttantionColumn),
                                                new SqlParameter(FieldNames.ShowContractsWithAttantionOnly, p.ShowContractsWithAttantionOnly),
                                                new SqlParameter(FieldNames.IsParticipantFilter, p.IsParticipant),
                                                new SqlParameter(FieldNames.IsCustomerFilter, p.IsCustomer),
                                                new SqlParameter(FieldNames.ReductionId, p.ReductionId),
                                                new SqlParameter(FieldNames.FederalLawId, p.FederalLawId),
                                                new SqlParameter(FieldNames.ContractId, p.ContractId),
                                                new SqlParameter(FieldNames.ContractStateId, p.ContractStateId),

                                                new SqlParameter(FieldNames.ContractInStates, p.ContractInStates!=null
                                                                                            ? string.Join(",",p.ContractInStates)
                                                                                            : null),
                                                new SqlParameter(FieldNames.ContractNotInStates, p.ContractNotInStates!=null
                                                                                                ? string.Join(",",p.ContractNotInStates)
                                                                                                : null),
                                                new SqlParameter(FieldNames.ContractNumber, p.ContractNumber),
                                                new SqlParameter(FieldNames.ContractSubject, p.Subject),
                                                new SqlParameter(FieldNames.OKDP, p.OKDP),
                                                new SqlParameter(FieldNames.ShowMyCustomerContracts, p.ShowMyCustomerContracts),
                                                new SqlParameter(FieldNames.ShowPerformTodayContractsOnly, p.ShowPerformTodayContractsOnly),
                                                new SqlParameter(FieldNames.ReductionNumber, p.ReductionNumber),
                                                new SqlParameter(FieldNames.ReductionStageId, p.ReductionStageId),

                                                new SqlParameter(FieldNames.CustomerId, p.CustomerId),
                                                new SqlParameter(FieldNames.CustomerRegionRF,p.CustomerRegionRF),
                                                new SqlParameter(FieldNames.ParticipantOfferMemberId, p.ParticipantId),
                                                
                                                new SqlParameter(FieldNames.ContractSendByCustomerFrom, p.ContractSendByCustomerFrom),
                                                new SqlParameter(FieldNames.ContractSendByCustomerTo, p.ContractSendByCustomerTo),
                                                
                                                new SqlParameter(FieldNames.ContractSignByCustomerFrom, p.ContractSignByCustomerFrom),
                                                new SqlParameter(FieldNames.ContractSignByCustomerTo, p.ContractSignByCustomerTo),
                                                new SqlParameter(FieldNames.ContractSignByParticipantFrom, p.ContractSignByParticipantFrom),
                                                new SqlParameter(FieldNames.ContractSignByParticipantTo, p.ContractSignByParticipantTo),
                                                new SqlParameter(FieldNames.CustomerContractActionDeadlineFrom, p.CustomerContractActionDeadlineFrom),
                                                new SqlParameter(FieldNames.CustomerContractActionDeadlineTo, p.CustomerContractActionDeadlineTo),
                                           }
        );
            // The filter values are only passed through here; the actual filtering happens inside
            // the stored procedure.
            return command;
        }

        /// <summary>
        /// Builds an ORDER BY clause from only those items whose IsServer flag equals inPost.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetOrderString(System.Collections.Generic.IEnumerable<OrderItem> order, bool inPost)
        {
            // A null sequence yields an empty clause rather than an exception.
            if (order == null) return "";
            OrderItem[] o = order.Where(x => x.IsServer == inPost).ToArray();
            if (!o.Any()) return "";
            // For example, Number descending with IsServer true and OKDP with IsServer false,
            // called with inPost true, gives " order by Number desc". The leading space lets the
            // result be appended directly to other SQL text.
            return " order by " + string.Join(",", o.Select(x => x.FieldName + (x.IsDesc ? " desc" : "")).ToArray());
        }

        #region IStoredQuery Members

        /// <summary>
        /// Swaps responseData.Response for a re-ordered copy produced by StoredResultHelper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RunServerPostProcessing(ref StoredResponse responseData, StoredParams parameters)
        {
            // The same as-cast rule applies here: any other parameter type leaves p null, and the
            // call below then fails.
            ContractsQueryParameters p = parameters as ContractsQueryParameters;            

            var helper = new StoredResultHelper(responseData);
            // The sort field is orderBy when that string is set. Otherwise it is the first order
            // item whose name is in a fixed list, and failing that it is null.
            responseData.Response = helper.ExecuteOrderByQuery(p.GetFieldNameForOrderBy());
        }

        #endregion
    }
}
