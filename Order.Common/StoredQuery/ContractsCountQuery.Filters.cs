/*
 * Builds the contract filter text of the query while registering its values on the SqlCommand, so
 * the SQL text and its parameters stay in step. CommonFilterQuery adds one " AND" condition and
 * one typed parameter for each filter that is set. PersonalFilterQuery then reuses @CustomerId or
 * @ParticipantId, so it must be applied to a command that has already passed through
 * CommonFilterQuery. The constants supply row marks and fixed SQL fragments for assembling the
 * query.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace Order.Common.StoredQuery
{
    public partial class ContractsCountQuery
    {
        /// <summary>
        /// Метка строки итога по условиям отбора (CountZip, TotalPayed).
        /// </summary>
        protected const int QUERY_VALUE_AGGREGATEROWMARK_TOTAL = 1;

        /// <summary>
        /// Метка строки общего количества по связям пользователя (CountFull).
        /// </summary>
        protected const int QUERY_VALUE_AGGREGATEROWMARK_ZIP = 2;

        /// <summary>
        /// Договор должен относиться к существующему заказчику.
        /// </summary>
        protected const string QUERY_CONDITION_CUSTOMER_EXISTS = @"
                       AND EXISTS (SELECT 1 FROM Customer cu WHERE cu.ID = co.CustomerID)";

        /// <summary>
        /// Источник второй части запроса: все договоры.
        /// </summary>
        protected const string QUERY_COND4 = @"
                       FROM Contract co
                       WHERE 0 = 0";

        /// <summary>
        /// Объявляет переменные запроса: текущую дату сервера.
        /// </summary>
        private static void InitializeQueryVariables(StringBuilder queryVariables, SqlCommand sqc, ContractsQueryParameters parameters)
        {
            // Casting GETDATE() to date drops the time of day, so @CurrentDate compares as a whole
            // day.
            queryVariables.AppendLine("DECLARE @CurrentDate date = CAST(GETDATE() AS date);");
        }

        /// <summary>
        /// Условия отбора по заданным параметрам; значения передаются параметрами команды.
        /// </summary>
        private static string CommonFilterQuery(ContractsQueryParameters parameters, SqlCommand sqc)
        {
            StringBuilder filter = new StringBuilder();
            // A null ContractId adds neither a condition nor a parameter. Each filter below
            // follows the same rule, so a parameter exists exactly when its condition does.
            if (parameters.ContractId.HasValue)
            {
                filter.Append(" AND co.ID = @ContractId");
                sqc.Parameters.Add("@ContractId", SqlDbType.Int).Value = parameters.ContractId.Value;
            }
            if (parameters.ContractStateId.HasValue)
            {
                filter.Append(" AND co.ContractStateID = @ContractStateId");
                sqc.Parameters.Add("@ContractStateId", SqlDbType.Int).Value = parameters.ContractStateId.Value;
            }
            if (!string.IsNullOrEmpty(parameters.ContractNumber))
            {
                // The number matches anywhere inside co.Number, so "12" finds "A-123". An empty
                // string adds no filter.
                filter.Append(" AND co.Number LIKE '%' + @ContractNumber + '%'");
                sqc.Parameters.Add("@ContractNumber", SqlDbType.NVarChar).Value = parameters.ContractNumber;
            }
            if (parameters.ReductionId.HasValue)
            {
                filter.Append(" AND co.ReductionID = @ReductionId");
                sqc.Parameters.Add("@ReductionId", SqlDbType.Int).Value = parameters.ReductionId.Value;
            }
            if (parameters.CustomerId.HasValue)
            {
                filter.Append(" AND co.CustomerID = @CustomerId");
                sqc.Parameters.Add("@CustomerId", SqlDbType.Int).Value = parameters.CustomerId.Value;
            }
            if (parameters.ParticipantId.HasValue)
            {
                filter.Append(" AND co.ParticipantID = @ParticipantId");
                sqc.Parameters.Add("@ParticipantId", SqlDbType.Int).Value = parameters.ParticipantId.Value;
            }
            // Every fragment starts with " AND ", so the result can follow any WHERE, such as the
            // "WHERE 0 = 0" of QUERY_COND4. With no filter set, the result is empty.
            return filter.ToString();
        }

        /// <summary>
        /// Ограничение договорами самого пользователя: заказчика или участника (параметры уже
        /// добавлены условиями отбора).
        /// </summary>
        private static string PersonalFilterQuery(ContractsQueryParameters parameters)
        {
            // HasValue here is the same test that made CommonFilterQuery add @CustomerId, so the
            // parameter is already declared. The customer check comes first, so a user flagged as
            // both customer and participant is limited by customer only.
            if (parameters.IsCustomer && parameters.CustomerId.HasValue)
                return " AND co.CustomerID = @CustomerId";
            if (parameters.IsParticipant && parameters.ParticipantId.HasValue)
                return " AND co.ParticipantID = @ParticipantId";
            // When neither role has its id set, there is no personal restriction.
            return string.Empty;
        }
    }
}
