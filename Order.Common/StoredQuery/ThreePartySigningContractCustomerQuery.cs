/*
 * Keeps the customers linked to a customer-manager equal to a given id list, using two stored
 * queries. Query #1 deletes the manager's rows whose customer is missing from the list, and query
 * #2 inserts the listed customers not yet linked. Run in that order, they leave exactly the listed
 * customers. Both queries bind the same two parameters through one shared helper, so they read the
 * same list.
 */
using System;
using System.Linq;
using ORM.Engine;
using System.Data.SqlClient;

namespace Order.Common.StoredQuery
{
    /// <summary>
    /// Get contract list for customer
    /// </summary>
    [Serializable]
    internal static class ThreePartySigningContractCustomer
    {
        #region Query #1
        /// <summary>
        /// Удаление заказчиков заказчика-менеджера CustomerManagerId, не вошедших в список CustomerIds
        /// (идентификаторы через запятую); запрос #2 добавляет вошедшие.
        /// </summary>
        internal class ThreePartySigningContractCustomerQuery: IStoredQuery
        {
            /// <summary>
            /// SQL-запрос данных
            /// </summary>
            public SqlCommand GetQuery(StoredParams parameters)
            {
                SqlCommand command = new SqlCommand(@"
DELETE FROM [ThreePartySigningContractCustomer]
WHERE [CustomerManagerID] = @CustomerManagerId
  AND [CustomerID] NOT IN (SELECT CAST([Value] AS int) FROM dbo.udfArrayListToTable(@CustomerIds, ','))");
                AddParameters(command, parameters);
                return command;
            }

            /// <summary>
            /// Параметры обоих запросов: заказчик-менеджер и список заказчиков (пустой - ни одного).
            /// </summary>
            internal static void AddParameters(SqlCommand command, StoredParams parameters)
            {
                object managerId, customerIds;
                parameters.TryGetValue("CustomerManagerId", out managerId);
                parameters.TryGetValue("CustomerIds", out customerIds);
                // A missing manager id is sent as DBNull, and because the equality test in the
                // DELETE never matches NULL, that statement then removes nothing.
                command.Parameters.AddWithValue("@CustomerManagerId", managerId ?? DBNull.Value);
                // A string is checked first because it is itself enumerable and would otherwise be
                // joined char by char, turning "12" into "1,2". A collection such as {3, 7}
                // becomes "3,7", and null becomes an empty string.
                command.Parameters.AddWithValue("@CustomerIds", customerIds is System.Collections.IEnumerable && !(customerIds is string)
                    ? string.Join(",", ((System.Collections.IEnumerable)customerIds).Cast<object>())
                    : (customerIds ?? string.Empty).ToString());
            }
            
            /// <summary>
            /// Метод выполняемый на сервере
            /// </summary>
            public void RunServerPostProcessing(ref StoredResponse responseData, StoredParams parameters)
            { }
        }

        #endregion

        #region Query #2
        internal class ThreePartySigningContractCustomerSecondQuery : IStoredQuery
        {
            /// <summary>
            /// SQL-запрос данных
            /// </summary>
            public SqlCommand GetQuery(StoredParams parameters)
            {
                // DISTINCT keeps a repeated id, as in "3,3", from inserting the same pair twice.
                // With only a NOT MATCHED branch, existing rows are left untouched.
                SqlCommand command = new SqlCommand(@"
MERGE [ThreePartySigningContractCustomer] AS t
USING (SELECT DISTINCT CAST([Value] AS int) AS [CustomerID] FROM dbo.udfArrayListToTable(@CustomerIds, ',')) AS s
ON t.[CustomerManagerID] = @CustomerManagerId AND t.[CustomerID] = s.[CustomerID]
WHEN NOT MATCHED THEN INSERT ([CustomerManagerID], [CustomerID]) VALUES (@CustomerManagerId, s.[CustomerID]);");
                ThreePartySigningContractCustomerQuery.AddParameters(command, parameters);
                return command;
            }

            /// <summary>
            /// Метод выполняемый на сервере
            /// </summary>
            public void RunServerPostProcessing(ref StoredResponse responseData, StoredParams parameters)
            { }
        }

        #endregion
    }
}
