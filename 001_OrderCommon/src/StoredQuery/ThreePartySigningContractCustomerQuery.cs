using System;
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
        /// Both queries return no command, so this stored query produces no SQL of its own.
        /// </summary>
        internal class ThreePartySigningContractCustomerQuery: IStoredQuery
        {
            /// <summary>
            /// SQL-запрос данных
            /// </summary>
            public SqlCommand GetQuery(StoredParams parameters)
            {
              
                return null;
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
                return null;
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
