/*
 * Builds SQL commands for named stored queries and reshapes their result tables afterwards.
 * GetClass turns a query name into a new IStoredQuery instance, either through a fixed switch or
 * by searching this assembly for a matching type. GetQuery produces the SqlCommand, and
 * RunServerPostProcessing takes the StoredResponse holding its result table. ListForCustomer
 * selects a customer's reductions with protocol and latest-contract data, then adds computed state
 * and attention-level columns and sorts in memory. InternalReductionQuery selects a reduction's
 * responsible persons and keeps one row per certificate. The column aliases that ListForCustomer
 * sets in its static constructor are used both in its SQL and in its row lookups, so the two
 * always agree.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using ORM.Engine;
using Order.Common.StoredQuery.Query;

namespace Order.Common.StoredQuery
{

    #region StoredQueries

    /// <summary>
    /// Имена хранимых процедур, доступных для выполнения через StoredExecutor
    /// </summary>
    public static class StoredQueries
    {
        #region Имена запросов

        /// <summary>
        /// The name search in GetClass resolves this to a type named ListForCustomer or
        /// ListForCustomerQuery, such as ReductionStored.ListForCustomer below.
        /// </summary>
        public const string ListForCustomer = "ListForCustomer";
        public const string ReductionResponsiblePerson      = "ReductionResponsiblePerson";
        /// <summary>
        /// GetClass looks up the value, not the constant's name, so it searches for a type named
        /// OfferGraphQuery or OfferGraphQueryQuery.
        /// </summary>
        public const string ReductionOffersForGraph         = "OfferGraphQuery";
        public const string ThreePartySigningContractCustomerDelete = "ThreePartySigningContractCustomer_Delete";
        public const string ThreePartySigningContractCustomerMerge = "ThreePartySigningContractCustomer_Merge";
        public const string AdministrationQuerySynkOocRegeneration = "AdministrationQuery_SynkOocRegeneration";
        /// <summary>
        /// Not in the switch, so GetClass resolves it through the type-name search.
        /// </summary>
        public const string FirstOffersAndOfferNumbers = "FirstOffersAndOfferNumbers";

        /// <summary>
        /// Resolved by name, so a type named Contracts or ContractsQuery answers it.
        /// </summary>
        public const string Contracts        = "Contracts";
        public const string ContractsCount   = "ContractsCount";

        #endregion Имена запросов

        /// <summary>
        /// Returns null when no switch case and no type matches. Every call creates a new instance,
        /// so per-instance state such as the ListForCustomer date filter starts fresh for each
        /// lookup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IStoredQuery GetClass(string name)
        {
            // These four names differ from their class names, so the type-name search below could
            // not find them.
            switch (name)
            {
                case ReductionResponsiblePerson:
                    return new ReductionStored.InternalReductionQuery();
                case ThreePartySigningContractCustomerDelete:
                    return new ThreePartySigningContractCustomer.ThreePartySigningContractCustomerQuery();
                case ThreePartySigningContractCustomerMerge:
                    return new ThreePartySigningContractCustomer.ThreePartySigningContractCustomerSecondQuery();
                case AdministrationQuerySynkOocRegeneration:
                    return new AdministrationQuery.SynkOocRegeneration();
            }
            // Иначе имя - это имя класса запроса, с окончанием Query или без него (ListForCustomer,
            // OfferGraphQuery, Contracts - ContractsQuery, GetDocValidationRulesPage); нет такого - null.
            Type type = typeof(StoredQueries).Assembly.GetTypes().FirstOrDefault(t =>
                typeof(IStoredQuery).IsAssignableFrom(t) && !t.IsAbstract && (t.Name == name || t.Name == name + "Query"));
            // The true argument lets the parameterless constructor be used even when it is not
            // public. The search takes the first match in the assembly's type order.
            return type == null ? null : (IStoredQuery)Activator.CreateInstance(type, true);
        }

        /// <summary>
        /// Сортировка запроса: строка orderBy ("Поле desc, Поле2") или, без неё, элементы order.
        /// </summary>
        internal static List<StoredParams.OrderItem> GetOrder(StoredParams parameters)
        {
            // Only paged parameters carry sort data; any other StoredParams gives an empty list.
            var paged = parameters as ORM.Engine.StoredParams.StoredParamsForPagedQuery;
            var order = new List<StoredParams.OrderItem>();
            if (paged == null)
                return order;
            // A non-empty orderBy string takes precedence, and the order list is then ignored.
            if (!string.IsNullOrEmpty(paged.orderBy))
            {
                // Empty pieces from doubled or trailing commas are dropped. For example, "Number
                // desc,,Subject" yields two items.
                foreach (string part in paged.orderBy.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] words = part.Trim().Split(' ');
                    // The first word is the field name. The item is descending only if there are
                    // two or more words and the last is "desc" in any case. "Number desc" gives
                    // Number descending, and "Subject" or "Subject asc" gives ascending. IsServer
                    // is not set here, so these items keep its default value.
                    order.Add(new StoredParams.OrderItem { FieldName = words[0], IsDesc = words.Length > 1 && words[words.Length - 1].Equals("desc", StringComparison.OrdinalIgnoreCase) });
                }
            }
            else if (paged.order != null)
            {
                // The items are copied into a new list, so callers can filter it without touching
                // paged.order.
                order.AddRange(paged.order);
            }
            return order;
        }

        /// <summary>
        /// Имя столбца в квадратных скобках (для текста SQL и сортировки DataView).
        /// </summary>
        internal static string QuoteName(string name)
        {
            // Closing brackets are doubled so the name cannot end the quoted identifier early.
            // "a]b" becomes "[a]]b]". Both SQL Server and DataView.Sort accept this form.
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Null and DBNull count as false. Any other value goes through Convert.ToBoolean, so a bit
        /// column or the strings "True" and "False" work.
        /// </summary>
        internal static bool IsTrue(object value)
        {
            return value != null && value != DBNull.Value && Convert.ToBoolean(value);
        }

        /// <summary>
        /// Null and DBNull give null. Any other value goes through Convert.ToDateTime.
        /// </summary>
        internal static DateTime? ToDate(object value)
        {
            return value == null || value == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(value);
        }

        public static class ReductionStored
        {
            // Выборка в списке закупок от заказчика
            public class ListForCustomer : IStoredQuery
            {
                #region Поля

                // обовязательные 

                // время этапа подачи заявок
                [NonSerialized]
                protected static readonly string aSubmissionEndDate;

                // время этапа рассмотрения заявок
                [NonSerialized]
                protected static readonly string aConsiderationEndDate;

                /// <summary>
                /// Name of the computed column that holds the state name. CalculateState adds it,
                /// and CalculateRowState fills it.
                /// </summary>
                [NonSerialized]
                public const string AProcedureStateName = "ProcedureStateText";

                /// <summary>
                /// Name of the computed column that holds the numeric state ID.
                /// </summary>
                [NonSerialized]
                protected const string aProcedureStateNumber = "ProcedureStateNumber";

                // кол-во участников аукциона
                [NonSerialized]
                protected static readonly string aAuctionParticipantCount;

                // блокировка по каким либо признакам
                [NonSerialized]
                protected static readonly string aIsBlocked;

                [NonSerialized]
                protected static readonly string aIsContractBlocked;

                // запрос предложений ГО
                [NonSerialized]
                protected static readonly string aProtocolQuery;

                // результат ГО
                [NonSerialized]
                protected static readonly string aProtocolResult;

                // кол-во заявок первой части у рассмотренных
                [NonSerialized]
                protected static readonly string aProtocolFirstProtocolParticipantCount;

                /// <summary>
                /// This and the following constant names are aliases for count subqueries in
                /// GetQuery, fixed here rather than derived from a path.
                /// </summary>
                [NonSerialized]
                protected const string aRequestCountWithOffers = "RequestCountWithOffers";

                [NonSerialized]
                protected const string aSecondPartRespondCount = "SecondPartRespondCount";

                [NonSerialized]
                protected const string aComplaintExecutionsCount = "ComplaintExecutionsCount";

                [NonSerialized]
                protected const string aSecondPartCorrespondsCount = "SecondPartCorrespondsCount";

                // загрузка протокола запроса предложений ГО
                [NonSerialized]
                protected static readonly string aProtocolQueryOrSingleUploadDate;

                // загрузка протокола проведения ГО
                [NonSerialized]
                protected static readonly string aProtocolResultUploadDate;

                [NonSerialized]
                protected static readonly string aProtocolTradeUploadDate;

                // стадия выполенения процедуры
                [NonSerialized]
                protected static readonly string aStage;

                // дата следующей загрузки результатов
                [NonSerialized]
                protected static readonly string aSignContractDeadline;

                // состояние торгов
                [NonSerialized]
                protected static readonly string aReductionStatus;

                /// <summary>
                /// Alias of the latest contract's agreement flag, which is null when the reduction
                /// customer has no contract.
                /// </summary>
                [NonSerialized]
                protected const string aIsAgreedWithSupervisoryAuthority = "IsAgreedWithSupervisoryAuthority";

                [NonSerialized]
                protected const string aIsAgreementWithSupervisoryAuthorityRequired = "IsAgreementWithSupervisoryAuthorityRequired";

                /// <summary>
                ///  Кол-во отменённых, перевыставленных договоров
                /// </summary>
                [NonSerialized]
                protected const string aCanceledContractCount = "CanceledContractCount";

                /// <summary>
                /// Имеется ли согласующий орган?
                /// </summary>
                [NonSerialized]
                protected const string aReductionHasAgreeingSupervisoryAuthority = "HasAgreeingSupervisoryAuthority";

                // этап договора
                [NonSerialized]
                protected static readonly string aContractState;

                // договор подписан с ПУ
                [NonSerialized]
                protected static readonly string aContractSignByParticipant;

                [NonSerialized]
                protected static readonly string aContractSendByCustomer;

                [NonSerialized]
                protected static readonly string aCustomerContractActionDeadline;

                [NonSerialized]
                protected static readonly string aCustomerManagerId;

                [NonSerialized]
                protected static readonly string aCustomerId;

                [NonSerialized]
                protected static readonly string aReductionCustomerId;

                [NonSerialized]
                protected static readonly string aProtocolResultState;

                [NonSerialized]
                protected static readonly string aProtocolFirstResultState;

                [NonSerialized]
                protected static readonly string aProtocolFirstResultType;

                [NonSerialized]
                protected static readonly string aFirstProtocolParticipantCount;

                // Дополнительные поля

                // отклоненные заявки
                [NonSerialized]
                internal static readonly string aRejectedCount;

                // допущенные заявки
                [NonSerialized]
                internal static readonly string aApprovedCount;

                #endregion Static Fields

                #region Properties

                /// <summary>
                /// Filled in RunServerPostProcessing only when the parameter is present, so
                /// otherwise the previous value on this instance stays. When non-null it limits the
                /// rows returned by CalculateAttentionLevelFields.
                /// </summary>
                private DateTime? nearestRegulationsActionDateFilter;

                /// <summary>
                /// Дата начального ограничения ближайшего действия регламента.
                /// </summary>
                public DateTime? NearestRegulationsActionDateFilter
                {
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    get
                    {
                        return nearestRegulationsActionDateFilter;
                    }
                    
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    set
                    {
                        nearestRegulationsActionDateFilter = value;
                    }
                }


                private bool showSecondParticipantContractAttentionLevel;

                /// <summary>
                /// Has only a getter, which returns true for every instance.
                /// </summary>
                public bool ShowSecondParticipantContractAttentionLevel
                {
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    get
                    {
                        return true;
                    }
                }

                #endregion Properties

                #region Static

                /// <summary>
                /// Runs once, before the class is first used, so every static alias is set before
                /// GetQuery or post-processing reads it. Most names come from GetPathName.
                /// cardFirstPartsCount, cardRejectedCount and cardApprovedCount are plain literals.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                static ListForCustomer()
                {
                    aSubmissionEndDate = (string)GetPathName(new ORM.Engine.Path("protocol", "foiv2013Dept616", "submissionEnd"));
                    aConsiderationEndDate = (string)GetPathName(new ORM.Engine.Path("protocol", "foiv2013Dept616", "considerationEnd"));
                    aAuctionParticipantCount = (string)GetPathName(new ORM.Engine.Path("protocol", "tradeParticipantCount"));
                    aIsBlocked = (string)GetPathName(new ORM.Engine.Path("protocol", "state"));
                    aIsContractBlocked = (string)GetPathName(new ORM.Engine.Path("protocol", "resultType"));
                    aProtocolQuery = (string)GetPathName(new ORM.Engine.Path("protocol", "stateReason"));
                    aProtocolResult = (string)GetPathName(new ORM.Engine.Path("protocol", "result"));
                    aProtocolFirstProtocolParticipantCount = "cardFirstPartsCount";
                    aProtocolQueryOrSingleUploadDate = (string)GetPathName(new ORM.Engine.Path("protocol", "query", "update"));
                    aProtocolResultUploadDate = (string)GetPathName(new ORM.Engine.Path("protocol", "result", "update"));
                    aProtocolTradeUploadDate = (string)GetPathName(new ORM.Engine.Path("protocol", "trade", "update"));
                    aStage = (string)GetPathName(new ORM.Engine.Path("protocol", "stage"));
                    aSignContractDeadline = (string)GetPathName(new ORM.Engine.Path("protocol", "contractDateTo"));
                    aReductionStatus = (string)GetPathName(new ORM.Engine.Path("protocol", "tradeState"));
                    aContractState = (string)GetPathName(new ORM.Engine.Path("contracts", "state"));
                    aContractSignByParticipant = (string)GetPathName(new ORM.Engine.Path("contracts", "signed"));
                    aContractSendByCustomer = (string)GetPathName(new ORM.Engine.Path("contracts", "sendByParticipant"));
                    aCustomerContractActionDeadline = (string)GetPathName(new ORM.Engine.Path("deadline"));
                    aCustomerManagerId = (string)GetPathName(new ORM.Engine.Path("protocol", "customer"));
                    aCustomerId = (string)GetPathName(new ORM.Engine.Path("reduction"));
                    aReductionCustomerId = (string)GetPathName(new ORM.Engine.Path("request"));
                    aProtocolResultState = (string)GetPathName(new ORM.Engine.Path("protocol", "result", "state"));
                    aProtocolFirstResultState = (string)GetPathName(new ORM.Engine.Path("protocol", "query", "state"));
                    aProtocolFirstResultType = (string)GetPathName(new ORM.Engine.Path("protocol", "result", "resultType"));
                    aFirstProtocolParticipantCount = (string)GetPathName(new ORM.Engine.Path("protocol", "firstParts"));
                    aRejectedCount = "cardRejectedCount";
                    aApprovedCount = "cardApprovedCount";
                }

                /// <summary>
                /// The parameter is typed object, but anything other than ORM.Engine.Path throws
                /// InvalidCastException at the cast. The result is always a string, which the casts
                /// in the static constructor rely on.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                internal static object GetPathName(object path)
                {
                    // Столбец выборки назван по пути: звенья через "_" (protocol.query.update - protocol_query_update,
                    // путь из двух звеньев - псевдоним и имя).
                    var p = (ORM.Engine.Path)path;
                    // Alias and Name are joined with a dot when Alias is non-empty, then every dot
                    // becomes an underscore. Alias "a" with Name "b.c" gives "a_b_c". With an
                    // empty Alias, only Name is converted.
                    return (string.IsNullOrEmpty(p.Alias) ? p.Name : p.Alias + "." + p.Name).Replace('.', '_');
                }

                #endregion Static

                #region Implementation of IStoredQuery

                /// <summary>
                /// The column list holds expression and alias pairs, so its length must stay even,
                /// because the loop below reads columns[i + 1]. Each alias must match the name that
                /// post-processing uses to read the row.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                public SqlCommand GetQuery(StoredParams parameters)
                {
                    var command = new SqlCommand();
                    // Столбцы выборки: выражение и его имя (пути по GetPathName и постоянные имена).
                    string[] columns =
                    {
                        "r.[ID]", "ID",
                        "r.[Number]", "Number",
                        "r.[Subject]", "Subject",
                        "r.[PublicationDate]", "PublicationDate",
                        "r.[RequestEndDate]", aSubmissionEndDate,
                        "r.[FirstProtocolExpirationDateMSK]", aConsiderationEndDate,
                        "r.[AuctionParticipantCount]", aAuctionParticipantCount,
                        "r.[IsBlocked]", aIsBlocked,
                        "r.[IsContractBlocked]", aIsContractBlocked,
                        "r.[ProtocolQueryID]", aProtocolQuery,
                        "r.[ProtocolResultID]", aProtocolResult,
                        "(SELECT COUNT(1) FROM [LotParticipant] lp WHERE lp.[ReductionID] = r.[ID])", aProtocolFirstProtocolParticipantCount,
                        "ISNULL(r.[QueryProtocolPublishDate], r.[SingleProtocolPublishDate])", aProtocolQueryOrSingleUploadDate,
                        "r.[ResultProtocolPublishDate]", aProtocolResultUploadDate,
                        "r.[TradeProtocolPublishDate]", aProtocolTradeUploadDate,
                        "r.[StageID]", aStage,
                        "r.[SignContractDeadline]", aSignContractDeadline,
                        "r.[StateID]", aReductionStatus,
                        "co.[ContractStateID]", aContractState,
                        "co.[ContractSignByParticipant]", aContractSignByParticipant,
                        "co.[ContractSendByCustomer]", aContractSendByCustomer,
                        "rc.[CustomerContractActionDeadline]", aCustomerContractActionDeadline,
                        "r.[CustomerManagerID]", aCustomerManagerId,
                        "rc.[CustomerID]", aCustomerId,
                        "rc.[ID]", aReductionCustomerId,
                        "ps.[StateID]", aProtocolResultState,
                        "pf.[StateID]", aProtocolFirstResultState,
                        "ps.[ResultTypeID]", aProtocolFirstResultType,
                        "r.[FirstProtocolParticipantCount]", aFirstProtocolParticipantCount,
                        "(SELECT COUNT(1) FROM [LotParticipant] lp WHERE lp.[ReductionID] = r.[ID] AND lp.[IsCancel] = 1)", aRejectedCount,
                        "(SELECT COUNT(1) FROM [LotParticipant] lp WHERE lp.[ReductionID] = r.[ID] AND lp.[IsCancel] = 0)", aApprovedCount,
                        "(SELECT COUNT(1) FROM [LotParticipant] lp WHERE lp.[ReductionID] = r.[ID] AND lp.[Price] IS NOT NULL)", aRequestCountWithOffers,
                        "(SELECT COUNT(1) FROM [LotParticipant] lp WHERE lp.[ReductionID] = r.[ID] AND lp.[IsVendor] = 1)", aSecondPartRespondCount,
                        "(SELECT COUNT(1) FROM [ComplaintExecution] ce WHERE ce.[ReductionID] = r.[ID])", aComplaintExecutionsCount,
                        "(SELECT COUNT(1) FROM [LotParticipant] lp WHERE lp.[ReductionID] = r.[ID] AND lp.[IsContractor] = 1)", aSecondPartCorrespondsCount,
                        "co.[IsAgreedWithSupervisoryAuthority]", aIsAgreedWithSupervisoryAuthority,
                        "cu.[IsAgreementWithSupervisoryAuthorityRequired]", aIsAgreementWithSupervisoryAuthorityRequired,
                        "(SELECT COUNT(1) FROM [ReductionCancelContract] rcc WHERE rcc.[ReductionID] = r.[ID])", aCanceledContractCount,
                        "r.[HasAgreeingSupervisoryAuthority]", aReductionHasAgreeingSupervisoryAuthority
                    };
                    var sql = new StringBuilder("SELECT ");
                    // Steps by two over the pairs and writes "expr AS [alias]". There is no comma
                    // before the first pair.
                    for (int i = 0; i < columns.Length; i += 2)
                    {
                        sql.Append(i == 0 ? "" : ", ").Append(columns[i]).Append(" AS ").Append(QuoteName(columns[i + 1]));
                    }
                    // The OUTER APPLY takes only the contract with the highest ID for each
                    // reduction customer. When no contract exists, the co columns are NULL and the
                    // reduction row is still returned. The WHERE parenthesis stays open for the
                    // optional OR below.
                    sql.Append(@"
FROM [Reduction] r WITH (NOLOCK)
INNER JOIN [ReductionCustomer] rc WITH (NOLOCK) ON rc.[ReductionID] = r.[ID]
INNER JOIN [Customer] cu WITH (NOLOCK) ON cu.[ID] = rc.[CustomerID]
LEFT JOIN [ReductionProtocol] pf WITH (NOLOCK) ON pf.[ID] = r.[ProtocolFirstValuationID]
LEFT JOIN [ReductionProtocol] ps WITH (NOLOCK) ON ps.[ID] = r.[ProtocolSecondValuationID]
OUTER APPLY (SELECT TOP 1 c.* FROM [Contract] c WITH (NOLOCK) WHERE c.[ReductionCustomerID] = rc.[ID] ORDER BY c.[ID] DESC) co
WHERE (rc.[CustomerID] = @CustomerId");
                    object value;
                    // Закупки подчинённых заказчиков - по признаку в параметрах.
                    if (parameters.TryGetValue(ParameterName.ShowSubordinateCustomerReductions, out value) && IsTrue(value))
                    {
                        // Widens the match to reductions of customers whose ParentID is the same
                        // customer. It sits inside the open parenthesis, so any later condition
                        // applies to both branches.
                        sql.Append(" OR cu.[ParentID] = @CustomerId");
                    }
                    // Closes the parenthesis opened in the WHERE clause above.
                    sql.Append(")");
                    // A missing or null CustomerId is sent as DBNull. Under standard NULL
                    // comparison, rc.[CustomerID] = NULL matches nothing, so the result is then
                    // empty.
                    command.Parameters.AddWithValue("@CustomerId", parameters.TryGetValue("CustomerId", out value) && value != null ? value : DBNull.Value);
                    // Only items with IsServer false go into SQL, each prefixed with "r.", so they
                    // must name Reduction columns. Server items are sorted later in memory against
                    // the aliases.
                    string orderBy = GetOrderByClause(GetOrder(parameters).Where(o => !o.IsServer).ToList(), true);
                    // Without any SQL sort item, the newest reductions by ID come first.
                    sql.Append(" ORDER BY ").Append(string.IsNullOrEmpty(orderBy) ? "r.[ID] DESC" : orderBy);
                    command.CommandText = sql.ToString();
                    return command;
                }

                /// <summary>
                /// With withPrefix true it builds SQL, for example "r.[Number] DESC, r.[Subject]".
                /// With withPrefix false it builds DataView sort text, for example "[Number] DESC".
                /// An empty list gives an empty string.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                private string GetOrderByClause(System.Collections.Generic.List<StoredParams.OrderItem> order, bool withPrefix)
                {
                    // Поля закупки (r.) в запросе; имена столбцов без префикса - для сортировки выбранных строк.
                    if (order == null)
                        return string.Empty;
                    return string.Join(", ", order.Select(o => (withPrefix ? "r." : "") + QuoteName(o.FieldName) + (o.IsDesc ? " DESC" : "")));
                }

                /// <summary>
                /// The steps run in a fixed order. The filter date is read first, then state
                /// columns are computed, then attention levels, which may replace the table with a
                /// filtered copy, and the sort comes last so it can use the computed columns.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                public void RunServerPostProcessing(ref StoredResponse responseData, StoredParams parameters)
                {
                    // A response without a table is left unchanged.
                    DataTable table = responseData.Response;
                    if (table == null)
                        return;
                    object filter;
                    if (parameters.TryGetValue("NearestRegulationsActionDateFilter", out filter))
                        NearestRegulationsActionDateFilter = ToDate(filter);
                    CalculateState(table);
                    table = CalculateAttentionLevelFields(table);
                    // Сортировка выбранных строк (элементы order с IsServer), в том числе по вычисленным столбцам.
                    string sort = GetOrderByClause(GetOrder(parameters).Where(o => o.IsServer).ToList(), false);
                    // DataView.Sort needs the aliases as they appear in the table. ToTable returns
                    // a new sorted table instead of changing the row order in place.
                    responseData.Response = string.IsNullOrEmpty(sort) ? table : new DataView(table) { Sort = sort }.ToTable();
                }

                #endregion

                /// <summary>
                /// Rows are checked against now, with the customer deadline before the contract
                /// deadline and each from High to Low. SetAttentionLevel skips rows that already
                /// have a level, so a row keeps the first level that fits.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                protected DataTable CalculateAttentionLevelFields(DataTable table)
                {
                    // AddColumn skips columns that already exist, so a table that already carries
                    // these columns is reused as it is.
                    AddColumn(table, ReductionListQueryFields.AttentionLevelNumberName, typeof(int));
                    AddColumn(table, ReductionListQueryFields.AttentionLevelTextName, typeof(string));
                    AddColumn(table, ReductionListQueryFields.AttentionLimitationName, typeof(DateTime));
                    AddColumn(table, ReductionListQueryFields.AttentionLevelBackColor, typeof(string));
                    DateTime now = DateTime.Now;
                    var rows = new List<DataRow>();
                    foreach (DataRow row in table.Rows)
                    {
                        // Each row starts at None. Without this, the new column would hold DBNull,
                        // and the int cast in SetAttentionLevel would throw. The None value is
                        // also what allows a later call to assign a level.
                        row[ReductionListQueryFields.AttentionLevelNumberName] = (int)Reduction.AttentionLevels.None;
                        if (!IsRowApplicable(row))
                            continue;
                        // Заказчик должен опубликовать протокол рассмотрения: приём заявок окончен, протокола нет.
                        DateTime? submissionEnd = ToDate(row[aSubmissionEndDate]);
                        // If the submission end is null, the lifted comparison is false, so no
                        // customer action is flagged.
                        bool customerMustAct = submissionEnd <= now && row[aProtocolQueryOrSingleUploadDate] == DBNull.Value;
                        // Заказчик должен подписать контракт: участник подписал, заказчик ещё не направил.
                        bool contractMustBeSigned = row[aContractSignByParticipant] != DBNull.Value && row[aContractSendByCustomer] == DBNull.Value;
                        // Срок истёк или истекает сегодня - высокий уровень, завтра - средний, позже - низкий.
                        CalculateCustomerAttentionLevel(row, customerMustAct, now, 0, nearestRegulationsActionDateFilter, ref rows, Reduction.AttentionLevels.High);
                        // One day ahead gives Medium. A row that already got High in the previous
                        // call is skipped.
                        CalculateCustomerAttentionLevel(row, customerMustAct, now, 1, nearestRegulationsActionDateFilter, ref rows, Reduction.AttentionLevels.Medium);
                        // int.MaxValue lets any remaining future deadline get Low.
                        CalculateCustomerAttentionLevel(row, customerMustAct, now, int.MaxValue, nearestRegulationsActionDateFilter, ref rows, Reduction.AttentionLevels.Low);
                        // Only rows still at None after the three customer calls can get a
                        // contract level.
                        CalculateContractAttentionLevel(row, contractMustBeSigned, now, 0, nearestRegulationsActionDateFilter, ref rows, Reduction.AttentionLevels.High);
                        CalculateContractAttentionLevel(row, contractMustBeSigned, now, 1, nearestRegulationsActionDateFilter, ref rows, Reduction.AttentionLevels.Medium);
                        CalculateContractAttentionLevel(row, contractMustBeSigned, now, int.MaxValue, nearestRegulationsActionDateFilter, ref rows, Reduction.AttentionLevels.Low);
                    }
                    // С фильтром по дате ближайшего действия остаются строки, действие по которым нужно до этой даты.
                    if (nearestRegulationsActionDateFilter == null)
                        return table;
                    // Clone copies only the schema, including the added columns. ImportRow copies
                    // just the rows collected by SetAttentionLevel. A row gets at most one level,
                    // so it is collected at most once. Rows left at None are dropped.
                    DataTable filtered = table.Clone();
                    foreach (DataRow row in rows)
                        filtered.ImportRow(row);
                    return filtered;
                }

                /// <summary>
                /// Adding a column only when it is missing lets the same table pass through
                /// post-processing more than once.
                /// </summary>
                private static void AddColumn(DataTable table, string name, Type type)
                {
                    if (!table.Columns.Contains(name))
                        table.Columns.Add(name, type);
                }

                /// <summary>
                /// Состояние закупки (номер и название ReductionState): отменена, заблокирована или
                /// состояние, выбранное запросом.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                private void CalculateRowState(DataRow row)
                {
                    // Cancellation takes priority over blocking, and blocking over the selected
                    // status. A canceled and blocked reduction shows as canceled. A DBNull status
                    // gives 0.
                    int state = IsReductionCanceled(row) ? ReductionState.Отменен.ID
                        : IsReductionOrContractBlocked(row) ? ReductionState.Blocked.ID
                        : row[aReductionStatus] == DBNull.Value ? 0 : Convert.ToInt32(row[aReductionStatus]);
                    // State 0 has no state object, so the name column gets DBNull.
                    ReductionState stored = state == 0 ? null : ORM.Engine.BaseObject.GetPregeneratedObject<ReductionState>(state);
                    row[aProcedureStateNumber] = state;
                    row[AProcedureStateName] = stored == null ? (object)DBNull.Value : stored.Name;
                }

                /// <summary>
                /// Called three times per row with days 0, 1 and int.MaxValue. When the
                /// consideration end is null, no level is set.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                private void CalculateCustomerAttentionLevel(System.Data.DataRow row, bool flag, System.DateTime now, int days, DateTime? nearestRegulationsActionMaxDateTime, ref System.Collections.Generic.List<System.Data.DataRow> rows, Reduction.AttentionLevels level)
                {
                    // Срок заказчика - окончание рассмотрения заявок.
                    SetAttentionLevel(row, flag, ToDate(row[aConsiderationEndDate]), now, days, nearestRegulationsActionMaxDateTime, rows, level, null);
                }

                /// <summary>
                /// Уровень строки, ещё не получившей уровня, если действие нужно (flag) и до срока не более
                /// days дней; строка с таким действием не позже даты фильтра добавляется в rows.
                /// </summary>
                private static void SetAttentionLevel(DataRow row, bool flag, DateTime? deadline, DateTime now, int days, DateTime? maxDateTime, List<DataRow> rows, Reduction.AttentionLevels level, string text)
                {
                    // Leaves the row unchanged when no action is due, when there is no deadline,
                    // when the row already has a level, or when the deadline is more than days
                    // whole days away. Only dates are compared, not times. With now on the 10th: a
                    // deadline on the 10th or earlier gives 0 or less, which counts for High; the
                    // 11th gives 1, which counts for Medium.
                    if (!flag || deadline == null || (int)row[ReductionListQueryFields.AttentionLevelNumberName] != (int)Reduction.AttentionLevels.None
                        || (deadline.Value.Date - now.Date).TotalDays > days)
                        return;
                    row[ReductionListQueryFields.AttentionLevelNumberName] = (int)level;
                    // The customer-level calls pass null, so their text column holds DBNull. The
                    // contract calls pass the sign-contract text.
                    row[ReductionListQueryFields.AttentionLevelTextName] = (object)text ?? DBNull.Value;
                    row[ReductionListQueryFields.AttentionLimitationName] = deadline.Value;
                    row[ReductionListQueryFields.AttentionLevelBackColor] = level == Reduction.AttentionLevels.High ? "Red" : level == Reduction.AttentionLevels.Medium ? "Yellow" : "Green";
                    // The filter check uses the full deadline including its time, unlike the day
                    // check above. A row is collected only when it gets a level here.
                    if (maxDateTime == null || deadline.Value <= maxDateTime.Value)
                        rows.Add(row);
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                public static bool IsReductionCanceled(DataRow row)
                {
                    // A DBNull status is treated as not canceled.
                    return row[aReductionStatus] != DBNull.Value && Convert.ToInt32(row[aReductionStatus]) == ReductionState.Отменен.ID;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                public static bool IsReductionOrContractBlocked(DataRow row)
                {
                    // A DBNull in either flag counts as not blocked.
                    return IsTrue(row[aIsBlocked]) || IsTrue(row[aIsContractBlocked]);
                }

                /// <summary>
                /// Every call in this code uses the default, so blocked rows are always skipped as
                /// well.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                private bool IsRowApplicable(DataRow row, bool checkBlocked = true)
                {
                    // Отменённые закупки (и заблокированные, если их проверяют) внимания не требуют.
                    return !IsReductionCanceled(row) && !(checkBlocked && IsReductionOrContractBlocked(row));
                }

                /// <summary>
                /// Called three times per row, after the customer calls. The contract's own
                /// customer deadline is used first, and when it is null the reduction's
                /// sign-contract deadline is used instead.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                private void CalculateContractAttentionLevel(System.Data.DataRow row, bool flag, System.DateTime now, int days, DateTime? nearestRegulationsActionMaxDateTime, ref System.Collections.Generic.List<System.Data.DataRow> rows, Reduction.AttentionLevels level)
                {
                    // Срок заказчика по контракту; без него - срок подписания контракта по закупке.
                    DateTime? deadline = ToDate(row[aCustomerContractActionDeadline]) ?? ToDate(row[aSignContractDeadline]);
                    SetAttentionLevel(row, flag, deadline, now, days, nearestRegulationsActionMaxDateTime, rows, level, ContractsQuery.AttentionLevelText.SignContract);
                }

                /// <summary>
                /// Works on the table in place and returns nothing. The state columns are added when
                /// the table has none.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                protected void CalculateState(DataTable table)
                {
                    // Both columns must exist before CalculateRowState writes into them.
                    AddColumn(table, aProcedureStateNumber, typeof(int));
                    AddColumn(table, AProcedureStateName, typeof(string));
                    foreach (DataRow row in table.Rows)
                        CalculateRowState(row);
                }

                // Параметры выборки в списке закупок от заказчика
                public static class ParameterName
                {
                    /// <summary>
                    /// When this parameter is true, GetQuery also matches reductions of customers
                    /// whose parent is the requested customer.
                    /// </summary>
                    public const string ShowSubordinateCustomerReductions = "ShowSubordinateCustomerReductions";
                }
            }

            /// <summary>
            /// GetClass creates it for the ReductionResponsiblePerson name through the switch,
            /// since the class name does not match.
            /// </summary>
            internal class InternalReductionQuery : IStoredQuery
            {
                /// <summary>
                /// Ответственные лица закупки (ReductionResponsiblePerson): по закупке ReductionId и, если
                /// задан, по сертификату CustomerDigitCertificateId.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                public SqlCommand GetQuery(StoredParams parameters)
                {
                    // The certificate filter is added only when CustomerDigitCertificateId is
                    // non-null, and its SQL parameter is added only then as well, so the text and
                    // the parameters stay in step.
                    var command = new SqlCommand();
                    object reductionId, certificateId;
                    parameters.TryGetValue("ReductionId", out reductionId);
                    parameters.TryGetValue("CustomerDigitCertificateId", out certificateId);
                    command.CommandText = @"SELECT rp.[ID], rp.[ReductionID], rp.[CustomerDigitCertificateID]
FROM [ReductionResponsiblePerson] rp WITH (NOLOCK)
WHERE rp.[ReductionID] = @ReductionId" + FormatCondition("rp.[CustomerDigitCertificateID] = @CustomerDigitCertificateId", certificateId != null) + @"
ORDER BY rp.[ID]";
                    // A null ReductionId is sent as DBNull, and the comparison then matches no
                    // rows.
                    command.Parameters.AddWithValue("@ReductionId", reductionId ?? DBNull.Value);
                    if (certificateId != null)
                        command.Parameters.AddWithValue("@CustomerDigitCertificateId", certificateId);
                    return command;
                }

                /// <summary>
                /// Один сертификат - одно ответственное лицо: повторные строки того же сертификата убираются.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                public void RunServerPostProcessing(ref StoredResponse responseData, StoredParams parameters)
                {
                    // A response without a table is left unchanged.
                    DataTable table = responseData.Response;
                    if (table == null)
                        return;
                    // HashSet uses Equals, so boxed IDs with the same value count as duplicates.
                    // DBNull.Value is a single instance, so all rows without a certificate
                    // collapse to one.
                    var seen = new HashSet<object>();
                    // Rows are copied to a list first, because removing rows from table.Rows while
                    // enumerating it would throw. The SQL orders rows by ID, so the lowest ID is
                    // kept for each certificate. For example, rows (1, cert 7), (2, cert 7), (3,
                    // cert 8) leave rows 1 and 3.
                    foreach (DataRow row in table.Rows.Cast<DataRow>().ToList())
                    {
                        if (!seen.Add(row["CustomerDigitCertificateID"]))
                            table.Rows.Remove(row);
                    }
                }

                /// <summary>
                /// With flag true it returns " AND rp.[...] = @..."; otherwise it returns an empty
                /// string.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                private string FormatCondition(string text, bool flag)
                {
                    // Условие добавляется к WHERE, когда его параметр задан; иначе ничего.
                    return flag ? " AND " + text : string.Empty;
                }
            }
        }
    }

    #endregion StoredQueries
}
