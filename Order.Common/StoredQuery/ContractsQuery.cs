/*
 * Builds the SQL command for the contracts list and then reworks the fetched table in memory by
 * adding attention-level columns, filtering, sorting and cutting out a page. GetQuery wraps the
 * stored parameters in a ContractsQueryParameters, normalizes the filters and assembles the
 * SELECT, FROM, WHERE and ORDER BY text along with its command parameters. After the rows are
 * fetched, RunServerPostProcessing rebuilds the same parameters and computes each row's attention
 * level from contract state, blocking flags and deadlines. When no in-memory sorting or filtering
 * is needed, SQL orders the rows and limits them with TOP; otherwise every matching row is fetched
 * and ordered afterwards. The instance keeps state across calls: a once-only post-processing flag
 * and per-procedure counts of processed contracts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using ORM.Engine;
using Order.Common.Commands.CustomParameterCommands;
using Order.Common.Config;
using Rts.Extensions;
using Rts.Tender.Common.Domain;
using Rts.Tender.ContractService.Common.Config;
using Reduction.Common.StoredQuery;
using ZENTANO.Common.Extensions;

namespace Order.Common.StoredQuery
{
    /// <summary>
    /// Stateful query object, so one instance serves one request: post-processing runs at most
    /// once, and the processed-contract counts build up while rows are handled.
    /// </summary>
    public class ContractsQuery : IStoredQuery
    {
        /// <summary>
        /// Set on the first UpdateDataTable call that gets a non-null table. A later call on the
        /// same instance returns the response untouched, so attention columns, filtering, sorting
        /// and paging are never applied twice.
        /// </summary>
        private bool _isProcessed;

        /// <summary>
        /// Because this returns true, the check in GetContractsDataTable never lets the
        /// processed-contract count suppress the attention text. Second and later contracts of a
        /// procedure are rated like the first.
        /// </summary>
        public bool ShowSecondParticipantContractAttentionLevel => true;

        public SqlCommand GetQuery(StoredParams parameters)
        {
            var sortMap = new Dictionary<string, string>
            {
                {
                    ColumnName.AttentionLevelNumber,
                    "[MaxPrice_Reduction_ID],[IsContractBlocked] DESC,[AttentionLevelNumber],[ContractSignByCustomer], [ContractCreateDate]"
                },
                {
                    ColumnName.AttentionLevelBackColor,
                    "[MaxPrice_Reduction_ID],[IsContractBlocked] DESC,[AttentionLevelNumber],[ContractSignByCustomer], [ContractCreateDate]"
                }
            };
            var resultParams = new StoredParams(parameters, sortMap);
            return CreateSqlCommand(new ContractsQueryParameters(parameters));
        }

        /// <summary>
        /// Builds a fresh ContractsQueryParameters from the same stored parameters that GetQuery
        /// used, so both stages agree on the filtering, sorting and paging decisions. The response
        /// object's Response table is replaced in place.
        /// </summary>
        public virtual void RunServerPostProcessing(ref StoredResponse responseData, StoredParams parameters)
        {
            var sqlParams = new ContractsQueryParameters(parameters);
            UpdateDataTable(responseData, sqlParams);
        }

        /// <summary>
        /// Столбцы уровня внимания вычисляются после выборки, в запросе их нет.
        /// </summary>
        public static bool IsCalculatedField(string fieldName)
        {
            // AppendOrderByClause uses this to drop these four names from the SQL ORDER BY,
            // because they exist only after GetContractsDataTable has added them to the DataTable.
            return fieldName == ColumnName.AttentionLevelNumber || fieldName == ColumnName.AttentionLevelText
                || fieldName == ColumnName.AttentionLimitation || fieldName == ColumnName.AttentionLevelBackColor;
        }

        protected virtual SqlCommand CreateSqlCommand(ContractsQueryParameters parameters)
        {
            PrepareParameters(parameters);
            var sqlCommand = new SqlCommand();
            var sqlBuilder = new StringBuilder();
            // Без обработки после выборки запрос берёт строки до конца страницы (TOP), UpdateDataTable
            // оставляет из них страницу; с обработкой выбираются все строки.
            bool paged = parameters.PagingEnabled && parameters.PageSize > 0 && !parameters.IsSortingOrFilteringAfterFetchingRequired();
            // The TOP covers every row up to the end of the requested page, because paging happens
            // later in UpdateDataTable. Example: PageIndex 2 and PageSize 20 give TOP (60), and
            // UpdateDataTable then skips 40 rows and keeps 20. With post-fetch sorting or
            // filtering, topNumber is null and no TOP is written.
            AppendSelectClause(sqlBuilder, sqlCommand, parameters, paged ? (parameters.PageIndex + 1) * parameters.PageSize : (int?)null);
            AppendFromClause(sqlBuilder, sqlCommand, parameters);
            AppendWhereClause(sqlBuilder, sqlCommand, parameters);
            AppendOrderByClause(sqlBuilder, parameters);
            sqlCommand.CommandText = sqlBuilder.ToString();
            return sqlCommand;
        }

        /// <summary>
        /// Пустые строки фильтров не фильтруют; отбор только договоров, требующих внимания, требует
        /// колонки внимания.
        /// </summary>
        private void PrepareParameters(ContractsQueryParameters parameters)
        {
            // Whitespace-only input counts as "no filter": it becomes null, which the filter
            // lambda skips. Real input is trimmed, so "  12 " searches for "12".
            parameters.Query = string.IsNullOrWhiteSpace(parameters.Query) ? null : parameters.Query.Trim();
            parameters.ContractNumber = string.IsNullOrWhiteSpace(parameters.ContractNumber) ? null : parameters.ContractNumber.Trim();
            parameters.Subject = string.IsNullOrWhiteSpace(parameters.Subject) ? null : parameters.Subject.Trim();
            parameters.ReductionNumber = string.IsNullOrWhiteSpace(parameters.ReductionNumber) ? null : parameters.ReductionNumber.Trim();
            parameters.OKDP = string.IsNullOrWhiteSpace(parameters.OKDP) ? null : parameters.OKDP.Trim();
            parameters.CustomerRegionRF = string.IsNullOrWhiteSpace(parameters.CustomerRegionRF) ? null : parameters.CustomerRegionRF.Trim();
            // The attention-only filter reads the AttentionLevelNumber column in
            // FilterContractsData, and that column exists only when ShowAttantionColumn makes
            // GetContractsDataTable add it.
            if (parameters.ShowContractsWithAttantionOnly == true)
            {
                parameters.ShowAttantionColumn = true;
            }
        }

        /// <summary>
        /// Условие по каждому заданному фильтру; значение - параметр команды с именем из FieldNames.
        /// </summary>
        private void AppendFilterClause(StringBuilder sqlBuilder, SqlCommand sqlCommand,
            ContractsQueryParameters parameters)
        {
            // A null value adds neither SQL text nor a parameter, so each condition and its
            // parameter always appear together. A non-null value appends " AND condition" after
            // the WHERE 0 = 0 seed and binds the value under the given name.
            Action<object, string, string> filter = (value, name, condition) =>
            {
                if (value == null)
                    return;
                sqlBuilder.Append(" AND ").Append(condition);
                sqlCommand.Parameters.AddWithValue(name, value);
            };
            // The free-text query is one parameter used twice, matched as a substring of either
            // the subject or the contract number.
            filter(parameters.Query, FieldNames.ContractName, "(co.[Subject] LIKE '%' + " + FieldNames.ContractName + " + '%' OR co.[ContractNumber] LIKE '%' + " + FieldNames.ContractName + " + '%')");
            filter(parameters.ContractId, FieldNames.ContractId, "co.[ID] = " + FieldNames.ContractId);
            filter(parameters.ContractStateId, FieldNames.ContractStateId, "co.[ContractStateID] = " + FieldNames.ContractStateId);
            // The state list travels as one comma-joined string that dbo.udfArrayListToTable
            // splits back into ints on the server. For example, states 2 and 7 become "2,7". A
            // null list adds no condition.
            filter(parameters.ContractInStates == null ? null : string.Join(",", parameters.ContractInStates), FieldNames.ContractInStates,
                "co.[ContractStateID] IN (SELECT CAST([Value] AS int) FROM dbo.udfArrayListToTable(" + FieldNames.ContractInStates + ", ','))");
            filter(parameters.ContractNotInStates == null ? null : string.Join(",", parameters.ContractNotInStates), FieldNames.ContractNotInStates,
                "co.[ContractStateID] NOT IN (SELECT CAST([Value] AS int) FROM dbo.udfArrayListToTable(" + FieldNames.ContractNotInStates + ", ','))");
            filter(parameters.ContractNumber, FieldNames.ContractNumber, "co.[ContractNumber] LIKE '%' + " + FieldNames.ContractNumber + " + '%'");
            filter(parameters.Subject, FieldNames.ContractSubject, "co.[Subject] LIKE '%' + " + FieldNames.ContractSubject + " + '%'");
            // Unlike the other text filters, OKDP matches by code prefix only: the pattern has a
            // trailing % and no leading one.
            filter(parameters.OKDP, FieldNames.OKDP, "EXISTS (SELECT 1 FROM [OKDP] ok WHERE ok.[ID] = r.[OKDPID] AND ok.[Code] LIKE " + FieldNames.OKDP + " + '%')");
            filter(parameters.ReductionId, FieldNames.ReductionId, "co.[ReductionID] = " + FieldNames.ReductionId);
            filter(parameters.ReductionNumber, FieldNames.ReductionNumber, "r.[Number] LIKE '%' + " + FieldNames.ReductionNumber + " + '%'");
            filter(parameters.ReductionStageId, FieldNames.ReductionStageId, "r.[StageID] = " + FieldNames.ReductionStageId);
            filter(parameters.FederalLawId, FieldNames.FederalLawId, "r.[FederalLawID] = " + FieldNames.FederalLawId);
            filter(parameters.CustomerId, FieldNames.CustomerId, "co.[CustomerID] = " + FieldNames.CustomerId);
            filter(parameters.CustomerRegionRF, FieldNames.CustomerRegionRF, "cu.[RegionRF] = " + FieldNames.CustomerRegionRF);
            // The parameter name used for the participant filter is
            // FieldNames.ParticipantOfferMemberId, not a participant-named field.
            filter(parameters.ParticipantId, FieldNames.ParticipantOfferMemberId, "co.[ParticipantID] = " + FieldNames.ParticipantOfferMemberId);
            // Each date range is two independent filters, so either bound can be given alone. Both
            // bounds are inclusive.
            filter(parameters.ContractSendByCustomerFrom, FieldNames.ContractSendByCustomerFrom, "co.[ContractSendByCustomer] >= " + FieldNames.ContractSendByCustomerFrom);
            filter(parameters.ContractSendByCustomerTo, FieldNames.ContractSendByCustomerTo, "co.[ContractSendByCustomer] <= " + FieldNames.ContractSendByCustomerTo);
            filter(parameters.ContractSignByCustomerFrom, FieldNames.ContractSignByCustomerFrom, "co.[ContractSignByCustomer] >= " + FieldNames.ContractSignByCustomerFrom);
            filter(parameters.ContractSignByCustomerTo, FieldNames.ContractSignByCustomerTo, "co.[ContractSignByCustomer] <= " + FieldNames.ContractSignByCustomerTo);
            filter(parameters.ContractSignByParticipantFrom, FieldNames.ContractSignByParticipantFrom, "co.[ContractSignByParticipant] >= " + FieldNames.ContractSignByParticipantFrom);
            filter(parameters.ContractSignByParticipantTo, FieldNames.ContractSignByParticipantTo, "co.[ContractSignByParticipant] <= " + FieldNames.ContractSignByParticipantTo);
            filter(parameters.CustomerContractActionDeadlineFrom, FieldNames.CustomerContractActionDeadlineFrom, "rc.[CustomerContractActionDeadline] >= " + FieldNames.CustomerContractActionDeadlineFrom);
            filter(parameters.CustomerContractActionDeadlineTo, FieldNames.CustomerContractActionDeadlineTo, "rc.[CustomerContractActionDeadline] <= " + FieldNames.CustomerContractActionDeadlineTo);
            // Только договоры, срок действия заказчика по которым истекает сегодня.
            filter(parameters.ShowPerformTodayContractsOnly == true ? (object)DateTime.Today : null, FieldNames.ShowPerformTodayContractsOnly,
                "CAST(rc.[CustomerContractActionDeadline] AS date) = " + FieldNames.ShowPerformTodayContractsOnly);
        }

        protected void AppendSelectClause(StringBuilder sqlBuilder, SqlCommand sqlCommand,
            ContractsQueryParameters parameters, int? topNumber = null)
        {
            sqlBuilder.Append("SELECT ");
            // Only CreateSqlCommand passes topNumber, and only when paging is done partly in SQL.
            if (topNumber.HasValue)
            {
                sqlBuilder.Append("TOP (@Top) ");
                sqlCommand.Parameters.AddWithValue("@Top", topNumber.Value);
            }
            // The aliases must match the ColumnName constants, because post-processing reads the
            // rows by those names. EconomyPercent is NULL when MaxPrice is zero, negative or NULL,
            // which avoids dividing by zero. Example: MaxPrice 1000 and ContractPrice 900 give
            // EconomySum 100 and EconomyPercent 10. r.[ID] is selected again as
            // MaxPrice_Reduction_ID to serve as the per-procedure key.
            sqlBuilder.Append(@"co.[ID] AS [ID], fl.[Name] AS [FederalLawName], co.[ContractNumber] AS [ContractNumber],
    r.[Number] AS [Reduction_Number], cu.[FullName] AS [Customer_FullName], co.[Subject] AS [Subject],
    pa.[FullName] AS [Participant_FullName], rl.[StartPrice] AS [StartPrice], co.[ContractPrice] AS [ContractPrice],
    cur.[Name] AS [Reduction_ReductionLot_Currency_Name], co.[ContractCreateDate] AS [ContractCreateDate],
    co.[ContractSendByCustomer] AS [ContractSendByCustomer], co.[ContractSignByCustomer] AS [ContractSignByCustomer],
    co.[ContractSignByParticipant] AS [ContractSignByParticipant], co.[ContractStateID] AS [ContractState_ID],
    cs.[Name] AS [ContractState_Name], r.[StageID] AS [Reduction_Stage], st.[Name] AS [Reduction_Stage_Name],
    rc.[MaxPrice] AS [ReductionCustomer_MaxPrice], rc.[MaxPrice] - co.[ContractPrice] AS [EconomySum],
    CASE WHEN rc.[MaxPrice] > 0 THEN (rc.[MaxPrice] - co.[ContractPrice]) * 100 / rc.[MaxPrice] END AS [EconomyPercent],
    rc.[CustomerContractActionDeadline] AS [Deadline],
    (SELECT COUNT(1) FROM [ComplaintExecution] ce WHERE ce.[ReductionID] = r.[ID]) AS [ComplaintExecutionsCount],
    cu.[IsAgreementWithSupervisoryAuthorityRequired] AS [Customer_IsAgreementWithSupervisoryAuthorityRequired],
    r.[HasAgreeingSupervisoryAuthority] AS [Reduction_HasAgreeingSupervisoryAuthority],
    co.[IsAgreedWithSupervisoryAuthority] AS [IsAgreedWithSupervisoryAuthority],
    r.[IsBlocked] AS [Reduction_IsBlocked], r.[IsContractBlocked] AS [Reduction_IsContractBlocked],
    r.[StatusID] AS [Reduction_Status], r.[StateID] AS [Reduction_State], r.[SignContractDeadline] AS [Reduction_SignContractDeadline],
    (SELECT COUNT(1) FROM [Contract] cc WHERE cc.[ReductionID] = r.[ID] AND cc.[ContractStateID] = @TerminatedStateId) AS [CanceledContractCount],
    (SELECT MAX(rcc.[PublishDate]) FROM [ReductionCancelContract] rcc WHERE rcc.[ReductionID] = r.[ID]) AS [LastReductionCancelContractPublishDate],
    pf.[ChangeDate] AS [Reduction_ProtocolFirstValuation_ChangeDate], ps.[ChangeDate] AS [Reduction_ProtocolSecondValuation_ChangeDate],
    r.[ID] AS [MaxPrice_Reduction_ID]");
            // Supplies the @TerminatedStateId parameter used by the CanceledContractCount subquery
            // in the text above.
            sqlCommand.Parameters.AddWithValue("@TerminatedStateId", ContractState.TerminatedId);
        }

        protected void AppendFromClause(StringBuilder sqlBuilder, SqlCommand sqlCommand,
            ContractsQueryParameters parameters)
        {
            // The inner joins drop any contract that lacks its procedure, procedure customer or
            // customer row. All other lookups are left joins, so missing names come back as NULL.
            // NOLOCK makes SQL Server read without shared locks, so rows may reflect uncommitted
            // changes.
            sqlBuilder.Append(@"
FROM [Contract] co WITH (NOLOCK)
INNER JOIN [Reduction] r WITH (NOLOCK) ON r.[ID] = co.[ReductionID]
INNER JOIN [ReductionCustomer] rc WITH (NOLOCK) ON rc.[ID] = co.[ReductionCustomerID]
INNER JOIN [Customer] cu WITH (NOLOCK) ON cu.[ID] = co.[CustomerID]
LEFT JOIN [Participant] pa WITH (NOLOCK) ON pa.[ID] = co.[ParticipantID]
LEFT JOIN [ContractState] cs WITH (NOLOCK) ON cs.[ID] = co.[ContractStateID]
LEFT JOIN [ReductionStage] st WITH (NOLOCK) ON st.[ID] = r.[StageID]
LEFT JOIN [ReductionLot] rl WITH (NOLOCK) ON rl.[ID] = r.[ReductionLotID]
LEFT JOIN [Currency] cur WITH (NOLOCK) ON cur.[ID] = rl.[CurrencyID]
LEFT JOIN [FederalLaw] fl WITH (NOLOCK) ON fl.[ID] = r.[FederalLawID]
LEFT JOIN [ReductionProtocol] pf WITH (NOLOCK) ON pf.[ID] = r.[ProtocolFirstValuationID]
LEFT JOIN [ReductionProtocol] ps WITH (NOLOCK) ON ps.[ID] = r.[ProtocolSecondValuationID]");
        }

        protected void AppendWhereClause(StringBuilder sqlBuilder, SqlCommand sqlCommand,
            ContractsQueryParameters parameters)
        {
            // The always-true seed lets every filter start with " AND " no matter which filters
            // are set.
            sqlBuilder.Append(@"
WHERE 0 = 0");
            AppendFilterClause(sqlBuilder, sqlCommand, parameters);
        }

        /// <summary>
        /// Сортировка в запросе - по невычисляемым полям; когда нужна сортировка или фильтрация после
        /// выборки, строки сортирует UpdateDataTable.
        /// </summary>
        protected void AppendOrderByClause(StringBuilder sqlBuilder, ContractsQueryParameters parameters)
        {
            // With no ORDER BY here, CreateSqlCommand has also left out TOP, so every row is
            // fetched and UpdateDataTable orders it.
            if (parameters.IsSortingOrFilteringAfterFetchingRequired())
                return;
            // If every requested sort field is a calculated one, or none was requested, the query
            // falls back to newest ID first.
            var order = StoredQueries.GetOrder(parameters).Where(o => !IsCalculatedField(o.FieldName)).ToList();
            sqlBuilder.Append(@"
ORDER BY ").Append(order.Count == 0 ? "[ID] DESC" : GetOrderByText(order));
        }

        private static string GetOrderByText(IEnumerable<StoredParams.OrderItem> order)
        {
            // The same text serves as the SQL ORDER BY and as the DataView.Sort expression.
            // Example: Subject ascending, then ContractPrice descending, joins as the quoted
            // Subject, then ", ", then the quoted ContractPrice followed by " DESC".
            return string.Join(", ", order.Select(o => StoredQueries.QuoteName(o.FieldName) + (o.IsDesc ? " DESC" : "")));
        }

        /// <summary>
        /// Уровни внимания, отбор требующих внимания, сортировка после выборки и страница.
        /// </summary>
        private void UpdateDataTable(StoredResponse response, ContractsQueryParameters parameters)
        {
            DataTable table = response.Response;
            // A null table means there is nothing to process. The flag is set before any work, so
            // a repeated call does nothing.
            if (table == null || _isProcessed)
                return;
            _isProcessed = true;
            // The parameters object here is new, so it is normalized again to match what
            // CreateSqlCommand saw, including turning on ShowAttantionColumn for the
            // attention-only filter.
            PrepareParameters(parameters);
            table = GetContractsDataTable(table, parameters);
            if (parameters.IsFilteringAfterFetchingRequired())
                table = FilterContractsData(table, parameters);
            // Only sort fields present as table columns are used, so the attention columns can
            // sort only when GetContractsDataTable has added them. Otherwise DataView.Sort would
            // reject the unknown names.
            var order = StoredQueries.GetOrder(parameters).Where(o => table.Columns.Contains(o.FieldName)).ToList();
            if (order.Count > 0 && parameters.IsSortingOrFilteringAfterFetchingRequired())
                table = new DataView(table) { Sort = GetOrderByText(order) }.ToTable();
            // Paging runs whenever it is enabled, even after a SQL TOP. The TOP left exactly
            // PageIndex*PageSize rows before the page, so the same skip still lands on the right
            // page.
            if (parameters.PagingEnabled && parameters.PageSize > 0)
            {
                // Clone copies only the schema, and ImportRow copies each chosen row into it.
                DataTable page = table.Clone();
                foreach (DataRow row in table.Rows.Cast<DataRow>().Skip(parameters.PageIndex * parameters.PageSize).Take(parameters.PageSize))
                    page.ImportRow(row);
                table = page;
            }
            response.Response = table;
        }

        /// <summary>
        /// Добавляет к строкам договоров уровень внимания (номер, текст, срок, цвет), если колонка
        /// внимания показывается.
        /// </summary>
        private DataTable GetContractsDataTable(DataTable sourceData, ContractsQueryParameters parameters)
        {
            // Without the attention column, the rows pass through unchanged and no attention
            // columns are added.
            if (!parameters.ShowAttantionColumn)
                return sourceData;
            foreach (var column in new[] { ColumnName.AttentionLevelNumber, ColumnName.AttentionLevelText, ColumnName.AttentionLimitation, ColumnName.AttentionLevelBackColor })
            {
                // Existing columns are kept. New ones are typed int for the number, DateTime for
                // the limitation and string for the text and color, so later assignments and sorts
                // behave by type.
                if (!sourceData.Columns.Contains(column))
                    sourceData.Columns.Add(column, column == ColumnName.AttentionLevelNumber ? typeof(int) : column == ColumnName.AttentionLimitation ? typeof(DateTime) : typeof(string));
            }
            // One timestamp for the whole table, so every row is judged against the same instant.
            DateTime now = DateTime.Now;
            foreach (DataRow row in sourceData.Rows)
            {
                AttentionLevelNumber level = AttentionLevelNumber.No;
                string text = null;
                // A NULL contract state becomes 0, which matches no case in GetAttentionLevelText
                // and so yields no text.
                int state = row[ColumnName.ContractStateId] == DBNull.Value ? 0 : Convert.ToInt32(row[ColumnName.ContractStateId]);
                int processed;
                // TryGetValue leaves processed at 0 for a procedure not seen yet. The keys are
                // boxed row values, which are compared by value.
                _processedContractCounts.TryGetValue(row[ColumnName.MaxPriceReductionId], out processed);
                // Blocking outranks everything else: the row gets the Blocked level and no text,
                // so no limitation and no color.
                if (IsReductionOrContractBlocked(row))
                {
                    level = AttentionLevelNumber.Blocked;
                }
                else if (!IsReductionCanceled(row) && !IsContractExecuted(state) && !IsContractTerminated(state)
                    && (processed == 0 || ShowSecondParticipantContractAttentionLevel))
                {
                    // Cancelled procedures, and contracts that are concluded or terminated, get no
                    // text and keep the No level.
                    text = GetAttentionLevelText(row, state);
                }
                if (text != null)
                {
                    // Счёт сроков - по рабочим дням одного календаря площадки для обеих сторон.
                    level = text == AttentionLevelText.AgreeWithSupervisoryAuthority ? AttentionLevelNumber.AgreeWithSupervisoryAuthority
                        : IsDeadlineExpired(row, now, true, false, false) ? AttentionLevelNumber.Red
                        : IsDeadlineNear(row, now, true, false, false) ? AttentionLevelNumber.Yellow
                        : AttentionLevelNumber.Green;
                    text = IsAgreeingSupervisoryAuthorityRequired(level) ? AttentionLevelText.AgreeWithSupervisoryAuthority : text;
                }
                // Every row gets a number, so FilterContractsData and sorting can always convert
                // it. Rows with no action get No (99), and blocked rows get Blocked (10).
                row[ColumnName.AttentionLevelNumber] = (int)level;
                row[ColumnName.AttentionLevelText] = (object)text ?? DBNull.Value;
                // The limitation shows only the Deadline column, even when the color was based on
                // the procedure's SignContractDeadline fallback.
                row[ColumnName.AttentionLimitation] = text == null ? DBNull.Value : row[ColumnName.Deadline];
                // Only Red, Yellow and Green get a color name, taken from the enum member name.
                // The supervisory-agreement, Blocked and No levels leave it NULL.
                row[ColumnName.AttentionLevelBackColor] = level == AttentionLevelNumber.Red || level == AttentionLevelNumber.Yellow || level == AttentionLevelNumber.Green
                    ? level.ToString() : (object)DBNull.Value;
                // Every row counts toward its procedure, including blocked and inactive rows, so a
                // procedure's later rows see a nonzero count.
                IncreaseProcessedContractCount(row);
            }
            return sourceData;
        }

        /// <summary>
        /// Действие заказчика по договору в этом состоянии; null - действие не нужно.
        /// </summary>
        private static string GetAttentionLevelText(DataRow row, int state)
        {
            // The literal cases 5, 18 and 28 are handled alongside the named states, and any state
            // not listed needs no action.
            switch (state)
            {
                case ContractState.FormationId:
                case 5:
                    return AttentionLevelText.SendContract;
                case ContractState.SignedByParticipantId:
                case 18:
                    // Контракт, требующий согласования с контролирующим органом, сначала согласуется.
                    return StoredQueries.IsTrue(row[ColumnName.IsAgreementWithSupervisoryAuthorityRequired])
                           && StoredQueries.IsTrue(row[ColumnName.ReductionHasAgreeingSupervisoryAuthority])
                           && !StoredQueries.IsTrue(row[ColumnName.IsAgreedWithSupervisoryAuthority])
                        ? AttentionLevelText.AgreeWithSupervisoryAuthority
                        : AttentionLevelText.SignContract;
                case ContractState.RejectedByParticipantId:
                    return AttentionLevelText.ReSendContract;
                case 28:
                    return AttentionLevelText.DoWork;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Число уже обработанных договоров каждой процедуры (по столбцу MaxPrice_Reduction_ID).
        /// </summary>
        private readonly Dictionary<object, int> _processedContractCounts = new Dictionary<object, int>();

        /// <summary>
        /// Учитывает договор как обработанный в его процедуре: следующие договоры той же процедуры
        /// (со вторым участником) получают уровень внимания, если ShowSecondParticipantContractAttentionLevel.
        /// </summary>
        private void IncreaseProcessedContractCount(DataRow contractRow)
        {
            // Uses the same key column as the lookup in GetContractsDataTable, so increments and
            // reads refer to the same procedure.
            object reductionId = contractRow[ColumnName.MaxPriceReductionId];
            int count;
            _processedContractCounts.TryGetValue(reductionId, out count);
            _processedContractCounts[reductionId] = count + 1;
        }

        private bool IsDeadlineExpired(DataRow row, DateTime currentDate, bool useBusinessDays,
            bool respectCounterparty1WorksOnWeekend, bool respectCounterparty2WorksOnWeekend)
        {
            // Срок - момент (Deadline, без него - срок подписания по процедуре); истёк, когда прошёл.
            DateTime? deadline = GetDeadline(row);
            // A row with no deadline of either kind never expires. Example: a deadline at 10:00 is
            // expired at 10:01 on the same day.
            return deadline.HasValue && currentDate > deadline.Value;
        }

        private static DateTime? GetDeadline(DataRow row)
        {
            // A NULL customer deadline falls back to the procedure's SignContractDeadline.
            return StoredQueries.ToDate(row[ColumnName.Deadline]) ?? StoredQueries.ToDate(row[ColumnName.SignContractDeadline]);
        }

        public static bool IsReductionCanceled(DataRow row)
        {
            // A NULL procedure state counts as not cancelled.
            return row[ColumnName.ReductionState] != DBNull.Value && Convert.ToInt32(row[ColumnName.ReductionState]) == ReductionState.Отменен.ID;
        }

        public static bool IsReductionOrContractBlocked(DataRow row)
        {
            // Both flags come from the procedure row (Reduction_IsBlocked and
            // Reduction_IsContractBlocked), not from the contract itself.
            return StoredQueries.IsTrue(row[ColumnName.IsReductionBlocked]) || StoredQueries.IsTrue(row[ColumnName.IsContractBlocked]);
        }

        private bool IsAgreeingSupervisoryAuthorityRequired(AttentionLevelNumber attentionLevel)
        {
            return attentionLevel == AttentionLevelNumber.AgreeWithSupervisoryAuthority;
        }

        private bool IsDeadlineNear(DataRow row, DateTime currentDate, bool useBusinessDays,
            bool respectCounterparty1WorksOnWeekend, bool respectCounterparty2WorksOnWeekend)
        {
            // Близок - срок до конца следующего дня: рабочего, если дни рабочие и ни одна из сторон не
            // работает в выходные, иначе календарного.
            DateTime? deadline = GetDeadline(row);
            // An expired deadline is Red, so it must not also count as near. A missing deadline is
            // never near.
            if (!deadline.HasValue || IsDeadlineExpired(row, currentDate, useBusinessDays, respectCounterparty1WorksOnWeekend, respectCounterparty2WorksOnWeekend))
                return false;
            // Example: if it is Friday 15:00 and Calendar treats Saturday and Sunday as
            // non-working, nextDay moves to Monday. Any deadline before Tuesday 00:00, such as
            // Monday 12:00, is then near.
            DateTime nextDay = currentDate.Date.AddDays(1);
            while (useBusinessDays && !respectCounterparty1WorksOnWeekend && !respectCounterparty2WorksOnWeekend && !Calendar.IsWorkDay(nextDay))
                nextDay = nextDay.AddDays(1);
            // The bound is the start of the day after nextDay, so a deadline anywhere on nextDay
            // counts as near.
            return deadline.Value < nextDay.AddDays(1);
        }

        /// <summary>
        /// Только договоры, требующие внимания (уровни до AgreeWithSupervisoryAuthority), если задан
        /// такой отбор; повторы одного договора процедуры убираются.
        /// </summary>
        private DataTable FilterContractsData(DataTable sourceData, ContractsQueryParameters parameters)
        {
            DataTable result = sourceData.Clone();
            var seen = new HashSet<string>();
            foreach (DataRow row in sourceData.Rows)
            {
                // Levels up to 3 (Red, Yellow, Green and the supervisory-agreement level) are
                // kept. Blocked (10) and No (99) are dropped. The column is present because
                // PrepareParameters turned on ShowAttantionColumn for this filter.
                if (parameters.ShowContractsWithAttantionOnly == true && Convert.ToInt32(row[ColumnName.AttentionLevelNumber]) > (int)AttentionLevelNumber.AgreeWithSupervisoryAuthority)
                    continue;
                // HashSet.Add returns false for a key already seen, so only the first row for each
                // contract and procedure pair is kept. Example: ID 15 in procedure 7 gives the key
                // "15:7".
                if (seen.Add(GetCompositeHashCode(new[] { Convert.ToInt32(row[ColumnName.ContractId]), Convert.ToInt32(row[ColumnName.MaxPriceReductionId]) })))
                    result.ImportRow(row);
            }
            return result;
        }

        /// <summary>
        /// Составной ключ из кодов (через ":").
        /// </summary>
        private string GetCompositeHashCode(int[] codes)
        {
            // A plain string key, not a numeric hash: [15, 7] becomes "15:7", so distinct pairs
            // never collide.
            return string.Join(":", codes);
        }

        private string GetOrderWithExcludeColumnName(List<StoredParams.OrderItem> order, bool exclude)
        {
            // With exclude true every order item is kept. With false, items whose Column equals
            // the AttentionLevelNumber name are dropped. The items are joined with "%".
            return string.Join("%",
                order.Where(o => exclude || !o.Column.Equals(ColumnName.AttentionLevelNumber)));
        }

        private DateTime? GetPublishDate(DataRow row, bool filterBySubjectRf, bool filterByPublishDate)
        {
            // Дата публикации итогов процедуры: протокол второй части, иначе первой; при отборе по дате
            // публикации - и публикация отмены контракта, если она позже. Без отборов дата не нужна.
            if (!filterBySubjectRf && !filterByPublishDate)
                return null;
            DateTime? date = StoredQueries.ToDate(row[ColumnName.Reduction_ProtocolSecondValuation_ChangeDate])
                             ?? StoredQueries.ToDate(row[ColumnName.Reduction_ProtocolFirstValuation_ChangeDate]);
            DateTime? cancelDate = StoredQueries.ToDate(row[ColumnName.LastReductionCancelContractPublishDate]);
            // The lifted comparison is false when cancelDate is null, so the protocol date is
            // returned. If there is no protocol date but there is a cancel date, it is compared
            // against DateTime.MinValue and wins.
            return filterByPublishDate && cancelDate > (date ?? DateTime.MinValue) ? cancelDate : date;
        }

        private bool IsContractExecuted(int state)
        {
            // Only the concluded state counts as executed. GetContractsDataTable uses this to give
            // such contracts no attention text.
            return state == ContractState.ConcludedId;
        }

        private bool IsContractTerminated(int state)
        {
            return state == ContractState.TerminatedId;
        }

        /// <summary>
        /// Lower numbers are more urgent, so an ascending sort lists Red first and Blocked and No
        /// last. FilterContractsData relies on this order through its comparison with 3.
        /// </summary>
        public enum AttentionLevelNumber
        {
            Red = 0,

            Yellow = 1,

            Green = 2,

            /// <summary>
            /// ФАС
            /// </summary>
            FAS = 3,

            AgreeWithSupervisoryAuthority = 3,

            Blocked = 10,

            No = 99
        }

        /// <summary>
        /// Column names as they appear in the result table. The query-backed ones must equal the
        /// SELECT aliases, and the four attention names are added in memory.
        /// </summary>
        public static class ColumnName
        {
            public const string AttentionLevelNumber = "AttentionLevelNumber";

            public const string AttentionLevelText = "AttentionLevelText";

            public const string AttentionLimitation = "AttentionLimitation";

            public const string AttentionLevelBackColor = "AttentionLevelBackColor";

            /// <summary>
            /// The contract's own ID column, used in the dedup key together with the procedure key.
            /// </summary>
            public const string ContractId = "ID";

            public const string ContractStateId = "ContractState_ID";

            /// <summary>
            /// Процедура договора: строки группируются по ней при сортировке по вниманию.
            /// </summary>
            public const string MaxPriceReductionId = "MaxPrice_Reduction_ID";

            public const string FederalLaw = "FederalLawName";

            public const string ContractNumber = "ContractNumber";

            public const string ReductionNumber = "Reduction_Number";

            public const string CustomerFullName = "Customer_FullName";

            public const string Subject = "Subject";

            public const string ParticipantFullName = "Participant_FullName";

            public const string StartPrice = "StartPrice";

            public const string ContractPrice = "ContractPrice";

            public const string CurrencyName = "Reduction_ReductionLot_Currency_Name";

            public const string ContractCreateDate = "ContractCreateDate";

            public const string ContractSignByCustomer = "ContractSignByCustomer";

            public const string ContractStateName = "ContractState_Name";

            /// <summary>
            /// Этап переговоров
            /// </summary>
            public const string ReductionStage = "Reduction_Stage";

            /// <summary>
            /// Этап переговоров (название)
            /// </summary>
            public const string ReductionStageName = "Reduction_Stage_Name";

            /// <summary>
            /// Экономия
            /// </summary>
            public const string EconomySum = "EconomySum";

            /// <summary>
            /// Процент экономии
            /// </summary>
            public const string EconomyPercent = "EconomyPercent";

            /// <summary>
            /// Aliases the procedure customer's CustomerContractActionDeadline. It is the primary
            /// deadline for coloring and the value copied into AttentionLimitation.
            /// </summary>
            public const string Deadline = "Deadline";

            /// <summary>
            /// Общее количество жалоб на все процедуры
            /// </summary>
            public const string ComplaintExecutionsCount = "ComplaintExecutionsCount";

            public const string ContractSignByParticipant = "ContractSignByParticipant";

            public const string MaxPrice = "ReductionCustomer_MaxPrice";

            public const string IsAgreementWithSupervisoryAuthorityRequired =
                "Customer_IsAgreementWithSupervisoryAuthorityRequired";

            public const string ReductionHasAgreeingSupervisoryAuthority =
                "Reduction_HasAgreeingSupervisoryAuthority";

            public const string IsAgreedWithSupervisoryAuthority = "IsAgreedWithSupervisoryAuthority";
            
            public const string IsReductionBlocked = "Reduction_IsBlocked";

            /// <summary>
            /// Comes from the procedure's IsContractBlocked column and is read by
            /// IsReductionOrContractBlocked.
            /// </summary>
            public const string IsContractBlocked = "Reduction_IsContractBlocked";

            public const string ReductionStatus = "Reduction_Status";

            public const string ReductionState = "Reduction_State";

            /// <summary>
            /// Fallback deadline, used by GetDeadline when Deadline is NULL.
            /// </summary>
            public const string SignContractDeadline = "Reduction_SignContractDeadline";

            /// <summary>
            /// Кол-во договоров в статусе расторгнут
            /// </summary>
            public const string CanceledContractCount = "CanceledContractCount";

            public const string LastReductionCancelContractPublishDate =
                "LastReductionCancelContractPublishDate";

            public const string Reduction_ProtocolFirstValuation_ChangeDate =
                "Reduction_ProtocolFirstValuation_ChangeDate";

            public const string Reduction_ProtocolSecondValuation_ChangeDate =
                "Reduction_ProtocolSecondValuation_ChangeDate";
        }

        /// <summary>
        /// Texts written into the AttentionLevelText column. The supervisory-agreement text is also
        /// compared by value to pick that level, so changing it changes both places together.
        /// </summary>
        public static class AttentionLevelText
        {
            public const string SendContract = "Направьте контракт";

            public const string SignContract = "Подпишите контракт";

            public const string ReSendContract = "Перенаправьте контракт";

            public const string DoWork = "Доработайте контракт";

            public const string AgreeWithSupervisoryAuthority = "Cогласуйте контракт с КО";
        }
    }
}
