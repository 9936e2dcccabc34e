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
    public class ContractsQuery : IStoredQuery
    {
        private bool _isProcessed;

        /// <summary>
        /// Always true; it is exposed as a property so callers read it instead of deciding this
        /// themselves.
        /// </summary>
        public bool ShowSecondParticipantContractAttentionLevel => true;

        public SqlCommand GetQuery(StoredParams parameters)
        {
            // Both attention-level columns map to the same ORDER BY text, so sorting by either
            // gives the same order: grouped by [MaxPrice_Reduction_ID], blocked contracts first,
            // then level, customer signature and creation date.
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
            // resultParams is built with the sort map but is not passed on; the command is created
            // from the original parameters.
            var resultParams = new StoredParams(parameters, sortMap);
            return CreateSqlCommand(new ContractsQueryParameters(parameters));
        }

        /// <summary>
        /// Virtual and takes the response by ref, so an override can replace the response object
        /// itself as well as change its rows.
        /// </summary>
        public virtual void RunServerPostProcessing(ref StoredResponse responseData, StoredParams parameters)
        {
            var sqlParams = new ContractsQueryParameters(parameters);
            UpdateDataTable(responseData, sqlParams);
        }

        public static bool IsCalculatedField(string fieldName)
        {
            return true;
        }

        /// <summary>
        /// Virtual hook for building the command; GetQuery returns its result as is, so an override
        /// decides what SQL runs.
        /// </summary>
        protected virtual SqlCommand CreateSqlCommand(ContractsQueryParameters parameters)
        {
            return null;
        }

        private void PrepareParameters(ContractsQueryParameters parameters)
        {
        }

        private void AppendFilterClause(StringBuilder sqlBuilder, SqlCommand sqlCommand,
            ContractsQueryParameters parameters)
        {
        }

        protected void AppendSelectClause(StringBuilder sqlBuilder, SqlCommand sqlCommand,
            ContractsQueryParameters parameters, int? topNumber = null)
        {
        }

        protected void AppendFromClause(StringBuilder sqlBuilder, SqlCommand sqlCommand,
            ContractsQueryParameters parameters)
        {
        }

        protected void AppendWhereClause(StringBuilder sqlBuilder, SqlCommand sqlCommand,
            ContractsQueryParameters parameters)
        {
        }

        protected void AppendOrderByClause(StringBuilder sqlBuilder, ContractsQueryParameters parameters)
        {
        }

        private void UpdateDataTable(StoredResponse response, ContractsQueryParameters parameters)
        {
        }

        private DataTable GetContractsDataTable(DataTable sourceData, ContractsQueryParameters parameters)
        {
            return null;
        }

        private void IncreaseProcessedContractCount(DataRow contractRow)
        {
        }

        /// <summary>
        /// The two weekend flags are passed separately so the deadline can account for each
        /// counterparty's working days when business days are used.
        /// </summary>
        private bool IsDeadlineExpired(DataRow row, DateTime currentDate, bool useBusinessDays,
            bool respectCounterparty1WorksOnWeekend, bool respectCounterparty2WorksOnWeekend)
        {
            return true;
        }

        public static bool IsReductionCanceled(DataRow row)
        {
            return true;
        }

        public static bool IsReductionOrContractBlocked(DataRow row)
        {
            return true;
        }

        private bool IsAgreeingSupervisoryAuthorityRequired(AttentionLevelNumber attentionLevel)
        {
            return true;
        }

        /// <summary>
        /// Takes the same inputs as IsDeadlineExpired, so both checks can be run against one row
        /// and one current date.
        /// </summary>
        private bool IsDeadlineNear(DataRow row, DateTime currentDate, bool useBusinessDays,
            bool respectCounterparty1WorksOnWeekend, bool respectCounterparty2WorksOnWeekend)
        {
            return true;
        }

        private DataTable FilterContractsData(DataTable sourceData, ContractsQueryParameters parameters)
        {
            return null;
        }

        private string GetCompositeHashCode(int[] codes)
        {
            return null;
        }

        private string GetOrderWithExcludeColumnName(List<StoredParams.OrderItem> order, bool exclude)
        {
            // When exclude is true every order item is kept; when false the AttentionLevelNumber
            // item is dropped. The kept items are joined with "%" as the separator.
            return string.Join("%",
                order.Where(o => exclude || !o.Column.Equals(ColumnName.AttentionLevelNumber)));
        }

        private DateTime? GetPublishDate(DataRow row, bool filterBySubjectRf, bool filterByPublishDate)
        {
            return null;
        }

        private bool IsContractExecuted(int state)
        {
            return true;
        }

        private bool IsContractTerminated(int state)
        {
            return true;
        }

        public enum AttentionLevelNumber
        {
            /// <summary>
            /// Lower numbers sort first in the attention-level ordering, so Red rows lead within
            /// each group and No (99) rows come last.
            /// </summary>
            Red = 0,

            Yellow = 1,

            Green = 2,

            /// <summary>
            /// ФАС
            /// </summary>
            FAS = 3,

            /// <summary>
            /// Shares the value 3 with FAS, so the two names are interchangeable when compared or
            /// cast, and converting 3 back to a name does not tell them apart.
            /// </summary>
            AgreeWithSupervisoryAuthority = 3,

            Blocked = 10,

            No = 99
        }

        public static class ColumnName
        {
            public const string AttentionLevelNumber = "AttentionLevelNumber";

            public const string AttentionLevelText = "AttentionLevelText";

            public const string AttentionLimitation = "AttentionLimitation";

            public const string AttentionLevelBackColor = "AttentionLevelBackColor";

            /// <summary>
            /// The contract key column is named "ID", not after the constant.
            /// </summary>
            public const string ContractId = "ID";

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

            public const string Deadline = "Deadline";

            /// <summary>
            /// Общее количество жалоб на все процедуры
            /// </summary>
            public const string ComplaintExecutionsCount = "ComplaintExecutionsCount";

            public const string ContractSignByParticipant = "ContractSignByParticipant";

            public const string MaxPrice = "ReductionCustomer_MaxPrice";

            /// <summary>
            /// The customer-side flag, as opposed to the reduction-side flag below; both names
            /// refer to agreement with the supervisory authority.
            /// </summary>
            public const string IsAgreementWithSupervisoryAuthorityRequired =
                "Customer_IsAgreementWithSupervisoryAuthorityRequired";

            public const string ReductionHasAgreeingSupervisoryAuthority =
                "Reduction_HasAgreeingSupervisoryAuthority";
            
            public const string IsReductionBlocked = "Reduction_IsBlocked";

            /// <summary>
            /// The constant is named IsContractBlocked but the column it names carries the
            /// Reduction_ prefix, so search for the column text when tracing it in queries.
            /// </summary>
            public const string IsContractBlocked = "Reduction_IsContractBlocked";

            public const string ReductionStatus = "Reduction_Status";

            public const string ReductionState = "Reduction_State";

            public const string SignContractDeadline = "Reduction_SignContractDeadline";

            /// <summary>
            /// Кол-во договоров в статусе расторгнут
            /// </summary>
            public const string CanceledContractCount = "CanceledContractCount";

            public const string LastReductionCancelContractPublishDate =
                "LastReductionCancelContractPublishDate";

            /// <summary>
            /// Constant names here use the same underscores as the column names, unlike the rest of
            /// this class.
            /// </summary>
            public const string Reduction_ProtocolFirstValuation_ChangeDate =
                "Reduction_ProtocolFirstValuation_ChangeDate";

            public const string Reduction_ProtocolSecondValuation_ChangeDate =
                "Reduction_ProtocolSecondValuation_ChangeDate";
        }

        public static class AttentionLevelText
        {
            public const string SendContract = "Направьте контракт";

            public const string SignContract = "Подпишите контракт";

            public const string ReSendContract = "Перенаправьте контракт";

            public const string DoWork = "Доработайте контракт";

            /// <summary>
            /// Prompt shown for the AgreeWithSupervisoryAuthority level; the other texts match the
            /// send, sign, resend and rework actions.
            /// </summary>
            public const string AgreeWithSupervisoryAuthority = "Cогласуйте контракт с КО";
        }
    }
}
