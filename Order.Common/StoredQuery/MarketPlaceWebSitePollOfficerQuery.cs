/*
 * Builds SQL commands for the stored-query engine. FirstOffersAndOfferNumbersQuery loads a braced,
 * comma-separated list of participant ids into a temporary table and returns, per participant, the
 * earliest offer time, the lowest total price and the offer count. ContractsCountQuery returns two
 * marked aggregate rows in one batch, then after execution copies CountZip and TotalPayed from the
 * mark 1 row into the mark 2 row so that one row carries all the figures.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using ORM.Engine;

using System.Data;
using ZENTANOTenderWpf4.DataLib.Secondary;
using System.Runtime.CompilerServices;

namespace Order.Common.StoredQuery
{
    /// <summary>
    /// Загрузка списка первых предложений и номеров предложений для списка заявок участников
    /// </summary>
    [Serializable]
    public class FirstOffersAndOfferNumbersQuery : IStoredQuery
    {
        public SqlCommand GetQuery(StoredParams parameters)
        {
            var quo = (parameters.SelectionParameters as OfferSelectionParameters);
            var sqc = new SqlCommand();

            // The temp table is dropped first so the batch can run again on a connection that
            // still holds it. The two MINs are taken independently, so FirstOfferPrice need not be
            // the price of the earliest offer. Deleted offers and OfferType 1 are left out, while
            // a NULL type counts as 0 and is kept.
            string query = @"
                IF OBJECT_ID('tempdb..#CurrentLotParticipantIds') IS NOT NULL
	            DROP TABLE #CurrentLotParticipantIds
            CREATE TABLE #CurrentLotParticipantIds ([LotParticipantId] bigint)
            INSERT INTO #CurrentLotParticipantIds SELECT CAST([Value] AS bigint) FROM dbo.udfArrayListToTable(@LotParticipantIds, ',')

            SELECT 
                  [LotParticipantId]                                        = op.LotParticipantId
                , [FirstOfferDateTime]                                      = MIN(op.[OfferDateTime])
                , [FirstOfferPrice]                                         = MIN(op.TotalOfferPrice)
                , [OffersNumber]                                            = COUNT(1)
            FROM dbo.OfferPublic as op WITH (NOLOCK)
            INNER JOIN #CurrentLotParticipantIds as clpi on clpi.LotParticipantId = op.LotParticipantId
            WHERE (op.DeletedByUser = 0) and (ISNULL(op.OfferType, 0) <> 1)
            GROUP BY op.LotParticipantId";

            sqc.CommandText = query;
            // A value such as {12,34} is sent as 12,34, the form the split function receives;
            // without a LotParticipantIds parameter an empty string is sent.
            sqc.Parameters.Add("@LotParticipantIds", SqlDbType.NVarChar).Value = 
                quo.GetStoredParamNames().Contains("LotParticipantIds") 
                ? quo["LotParticipantIds"].ToString().Trim(new [] {'{', '}'})
                : string.Empty;

            sqc.Parameters.Add("@EnterpriseCode", SqlDbType.NChar).Value = parameters.EnterpriseCode;

            return sqc;
        }

        public void RunServerPostProcessing(ref StoredResponse responseData, StoredParams parameters)
        {
        }

        #region Replacement names
        /// <summary>
        /// These names match the SQL column aliases and must change with them.
        /// </summary>
        public static class ColumnName
        {
            public const string LotParticipantId = "LotParticipantId";
            public const string FirstOfferDateTime = "FirstOfferDateTime";
            public const string FirstOfferPrice = "FirstOfferPrice";
            public const string OffersNumber = "OffersNumber";
        }
        #endregion
    }
    
    #region ContractsCountQuery
    /// <summary>
    /// Возвращает количество контрактов по условиям отбора, при этом 
    /// выводит для значения "CountFull" общее количество контрактов по указанным связям,
    /// а в "CountZip" ограничивает выборку до значения TOP CountTop
    /// </summary>
    public partial class ContractsCountQuery : ContractsQuery
    {
        public override void RunServerPostProcessing(ref StoredResponse responseData, StoredParams parameters)
        {
            var selectionParameters = parameters.SelectionParameters as ContractsQueryParameters;
            
            // The type check comes before any row is read, so wrong parameters fail even when the
            // page is empty.
            if(selectionParameters == null)
                throw new InvalidOperationException("Invalid SelectionParameters type");

            var allItems = responseData.CurrentPageData;
            // An empty page has no marked rows, so there is nothing to merge.
            if (allItems.Count() == 0 || selectionParameters == null)
                return;

            // Row with mark 1 carries the filtered count and the sum paid.
            var cFull = allItems.FirstOrDefault(row => (int)row["IsAggregateRowMark"] == QUERY_VALUE_AGGREGATEROWMARK_TOTAL);
            cFull["CustomAggregate"] = null;

            var zip = allItems.FirstOrDefault(row => (int)row["IsAggregateRowMark"] == QUERY_VALUE_AGGREGATEROWMARK_ZIP);
            if (zip["IsAggregateRowMark"] == null)
                return;

            // The mark 2 row copies CountZip and TotalPayed from the mark 1 row, since its own SQL
            // branch returns NULL for those columns.
            zip["CountZip"] = cFull["CountZip"];
            // Example: a mark 1 row with CountZip 40 and TotalPayed 1200 and a mark 2 row with
            // CountFull 55 leave the mark 2 row holding 55, 40 and 1200.
            zip["TotalPayed"] = cFull["TotalPayed"];
        }
        #region CreateSqlCommand
        protected override SqlCommand CreateSqlCommand(ContractsQueryParameters parameters)
        {
            SqlCommand sqc = new SqlCommand();

            // Объявление переменных
            StringBuilder queryVariables = new StringBuilder();
            // The variable declarations are built first because the query text is appended after
            // them; the same command object is also handed to CommonFilterQuery.
            InitializeQueryVariables(queryVariables, sqc, parameters);


            // UNION ALL keeps both rows even when their values match. Mark 1 applies the
            // customer-exists condition and the common filters to Contract, mark 2 counts over
            // QUERY_COND4 plus the personal filter, and each branch returns NULL in the columns
            // the other one fills.
            string query = queryVariables.ToString() + @"
                       SELECT  1 [IsAggregateRowMark], 
                               NULL [CountFull],
                               COUNT(1) [CountZip],
                               SUM(po.TotalPrice) [TotalPayed]
                       FROM Contract co
                       WHERE 0 = 0" + QUERY_CONDITION_CUSTOMER_EXISTS + CommonFilterQuery(parameters, sqc) + @"
                       UNION ALL
                       SELECT  2 [IsAggregateRowMark], 
                               COUNT(1) [CountFull],
                               NULL [CountZip],
                               NULL [TotalPayed]"
                            + QUERY_COND4 + PersonalFilterQuery(parameters) + @"";

            sqc.CommandText = query;
            return sqc;
        }
        #endregion
    }
    #endregion

}
