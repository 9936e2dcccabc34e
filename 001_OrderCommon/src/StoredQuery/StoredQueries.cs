using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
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
        /// These constant values are the names requested from the store. Changing a value changes
        /// which stored query is run, while renaming a constant does not.
        /// </summary>
        public const string ListForCustomer = "ListForCustomer";
        public const string ReductionResponsiblePerson      = "ReductionResponsiblePerson";
        /// <summary>
        /// The constant name and its value differ, so search by the value when tracing where this
        /// query is defined.
        /// </summary>
        public const string ReductionOffersForGraph         = "OfferGraphQuery";
        /// <summary>
        /// The Delete and Merge names differ only by suffix. Keep the suffix exact, since a match
        /// on the name must be exact.
        /// </summary>
        public const string ThreePartySigningContractCustomerDelete = "ThreePartySigningContractCustomer_Delete";
        public const string ThreePartySigningContractCustomerMerge = "ThreePartySigningContractCustomer_Merge";
        public const string AdministrationQuerySynkOocRegeneration = "AdministrationQuery_SynkOocRegeneration";
        public const string FirstOffersAndOfferNumbers = "FirstOffersAndOfferNumbers";

        /// <summary>
        /// Contracts and ContractsCount are separate names, so the list and its count are requested
        /// independently.
        /// </summary>
        public const string Contracts        = "Contracts";
        public const string ContractsCount   = "ContractsCount";

        #endregion Имена запросов

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IStoredQuery GetClass(string name)
        {
            return null;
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
                /// This is the only public alias. Code outside the class may depend on this column
                /// name, so changing it affects more than this query.
                /// </summary>
                [NonSerialized]
                public const string AProcedureStateName = "ProcedureStateText";

                /// <summary>
                /// The state text and state number are kept as two separate columns, so they must
                /// be changed together.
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
                /// Fixed aliases declared as const are compiled into any assembly that reads them
                /// from outside. Derived classes in other assemblies keep the old value until they
                /// are rebuilt.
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
                /// This backing field is separate from the property. Code in this class that reads
                /// the field does not go through the property accessors.
                /// </summary>
                private DateTime? nearestRegulationsActionDateFilter;

                /// <summary>
                /// Дата начального ограничения ближайшего действия регламента.
                /// </summary>
                public DateTime? NearestRegulationsActionDateFilter
                {
                    // Nullable, so no date given is a valid value distinct from any real date.
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    get
                    {
                        return null;
                    }
                    
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    set
                    {
                    }
                }


                private bool showSecondParticipantContractAttentionLevel;

                /// <summary>
                /// Has only a getter, so code outside cannot set this flag through the property.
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
                /// Every readonly alias below is assigned only here, once per type. Each cast
                /// expects GetPathName to return a string or null. Any other type throws
                /// InvalidCastException here, which surfaces as TypeInitializationException on
                /// every later use of ListForCustomer in the app domain.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                static ListForCustomer()
                {
                    // Declaration order does not matter for these assignments. Each call depends
                    // only on its own Path, and no alias reads another.
                    aSubmissionEndDate = (string)GetPathName(new ORM.Engine.Path("protocol", "foiv2013Dept616", "submissionEnd"));
                    aConsiderationEndDate = (string)GetPathName(new ORM.Engine.Path("protocol", "foiv2013Dept616", "considerationEnd"));
                    aAuctionParticipantCount = (string)GetPathName(new ORM.Engine.Path("protocol", "tradeParticipantCount"));
                    aIsBlocked = (string)GetPathName(new ORM.Engine.Path("protocol", "state"));
                    aIsContractBlocked = (string)GetPathName(new ORM.Engine.Path("protocol", "resultType"));
                    aProtocolQuery = (string)GetPathName(new ORM.Engine.Path("protocol", "stateReason"));
                    aProtocolResult = (string)GetPathName(new ORM.Engine.Path("protocol", "result"));
                    // This alias is a fixed literal rather than a resolved path. It does not
                    // follow changes to the path mapping, so the result column must keep this
                    // exact name.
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
                    // Like the first-parts count, the rejected and approved aliases are fixed
                    // literals, so they stay the same whatever GetPathName resolves.
                    aRejectedCount = "cardRejectedCount";
                    aApprovedCount = "cardApprovedCount";
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                internal static object GetPathName(object path)
                {
                    return null;
                }

                #endregion Static

                #region Implementation of IStoredQuery

                /// <summary>
                /// Builds the command from the parameters given. The command is returned to the
                /// caller, which owns and disposes it.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                public SqlCommand GetQuery(StoredParams parameters)
                {
                    return null;
                }

                /// <summary>
                /// The order list may be empty or null. withPrefix selects whether column names are
                /// qualified in the generated clause.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                private string GetOrderByClause(System.Collections.Generic.List<StoredParams.OrderItem> order, bool withPrefix)
                {
                    return null;
                }

                /// <summary>
                /// The response is passed by ref, so post-processing may replace the whole response
                /// object seen by the caller.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                public void RunServerPostProcessing(ref StoredResponse responseData, StoredParams parameters)
                {
                }

                #endregion

                /// <summary>
                /// Returns a DataTable that the caller should use in place of the one passed in,
                /// since the method may return a different instance.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                protected DataTable CalculateAttentionLevelFields(DataTable table)
                {
                    return null;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                private void CalculateRowState(DataRow row)
                {
                }

                /// <summary>
                /// The row list is passed by ref, so this method may replace the caller's list
                /// instance, not only add rows to it. Any reference to the old list held elsewhere
                /// would then be stale.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                private void CalculateCustomerAttentionLevel(System.Data.DataRow row, bool flag, System.DateTime now, int days, DateTime? nearestRegulationsActionMaxDateTime, ref System.Collections.Generic.List<System.Data.DataRow> rows, Reduction.AttentionLevels level)
                {
                }

                /// <summary>
                /// Static and row-based, so this can be applied to any row that has the aliased
                /// columns, outside an instance of the query.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                public static bool IsReductionCanceled(DataRow row)
                {
                    return true;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                public static bool IsReductionOrContractBlocked(DataRow row)
                {
                    return true;
                }

                /// <summary>
                /// The default for checkBlocked is compiled into each call site. Callers that omit
                /// the argument keep passing true until they are rebuilt, even if this default
                /// changes.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                private bool IsRowApplicable(DataRow row, bool checkBlocked = true)
                {
                    return true;
                }

                /// <summary>
                /// Takes the same parameters as CalculateCustomerAttentionLevel, and the list is
                /// passed by ref in the same way. Keep the two signatures aligned if callers pick
                /// between them.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                private void CalculateContractAttentionLevel(System.Data.DataRow row, bool flag, System.DateTime now, int days, DateTime? nearestRegulationsActionMaxDateTime, ref System.Collections.Generic.List<System.Data.DataRow> rows, Reduction.AttentionLevels level)
                {
                }

                /// <summary>
                /// Works on the table in place and returns nothing. The state columns must exist on
                /// the table before this is called.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                protected void CalculateState(DataTable table)
                {
                }

                // Параметры выборки в списке закупок от заказчика
                public static class ParameterName
                {
                    /// <summary>
                    /// The value is the key looked up in the incoming parameters, so it must match
                    /// exactly what callers send.
                    /// </summary>
                    public const string ShowSubordinateCustomerReductions = "ShowSubordinateCustomerReductions";
                }
            }

            /// <summary>
            /// Internal, so only this assembly can create or run this query directly.
            /// </summary>
            internal class InternalReductionQuery : IStoredQuery
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                public SqlCommand GetQuery(StoredParams parameters)
                {
                    return null;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                public void RunServerPostProcessing(ref StoredResponse responseData, StoredParams parameters)
                {
                }

                /// <summary>
                /// The flag selects between forms of the condition text, and the result is inserted
                /// into the query text.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                private string FormatCondition(string text, bool flag)
                {
                    return null;
                }
            }
        }
    }

    #endregion StoredQueries
}
