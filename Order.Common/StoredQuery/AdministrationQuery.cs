using System;
using System.Data;
using System.Data.SqlClient;
using ORM.Engine;
using static Order.Common.Configuration;

namespace Order.Common.StoredQuery
{
    #region Usings

    #endregion

    [Serializable]
    internal static partial class AdministrationQuery
    {
        /// <summary>
        /// Запрос списка правил валидации ФНП документов
        /// </summary>
        internal class GetDocValidationRulesPage : IStoredQuery
        {
            #region IStoredQuery Members

            /// <summary>
            /// Метод обработки запроса
            /// </summary>
            /// <param name="parameters"></param>
            /// <returns></returns>
            public SqlCommand GetQuery(StoredParams parameters)
            {
                SqlCommand command = new SqlCommand(StoredProcedure.FnpDscDocValidationRule.Select.Name) {CommandType = CommandType.StoredProcedure};
                // Every key in parameters is passed through as a procedure parameter, so the keys
                // must match the procedure's parameter names.
                foreach (string key in parameters.Keys)
                {
                    command.Parameters.AddWithValue(key, parameters[key]);
                }
                return command;
            }

            /// <summary>
            /// Метод для получения DataSet ссгласно параметрам процедуры
            /// </summary>
            /// <param name="source"></param>
            /// <param name="parameters"></param>
            /// <returns></returns>
            public void RunServerPostProcessing(ref StoredResponse source, StoredParams parameters)
            {
                //разделение данных на права, установленных для роли и на права, которые уже установлены       
                var sortedData = SortData(source, parameters);   
                // SortData must return at least three tables. The table names set here are the
                // keys the response is read by.
                sortedData.Tables[0].TableName = StoredProcedure.FnpDscDocValidationRule.Select.RetVal.AssignedRoleValidationRule;
                sortedData.Tables[1].TableName = StoredProcedure.FnpDscDocValidationRule.Select.RetVal.NotAssignedRoleValidationRules;
                sortedData.Tables[2].TableName = StoredProcedure.FnpDscDocValidationRule.Select.RetVal.FnpDocValidationRuleCount;
                // The raw result in source is replaced by the split data. That is why source is
                // passed by ref.
                source.Data = sortedData;//устанавливаем полученные данные
            }

            #endregion
        }
    }
}
