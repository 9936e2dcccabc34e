using System;
using System.Data;
using ORM.Engine;

namespace Order.Common.StoredQuery
{
    internal static partial class AdministrationQuery
    {
        /// <summary>
        /// Имя колонки признака "правило назначено роли" в результате процедуры.
        /// </summary>
        internal const string IsAssignedColumn = "IsAssigned";

        /// <summary>
        /// Делит правила из первой таблицы результата на назначенные роли (признак IsAssigned) и
        /// не назначенные; третья таблица - число правил: вторая таблица результата, если процедура
        /// её вернула, иначе одна строка с числом правил первой таблицы.
        /// </summary>
        private static DataSet SortData(StoredResponse source, StoredParams parameters)
        {
            DataTable rules = source.Data.Tables[0];
            // Клоны носят имя исходной таблицы; в одном DataSet имена таблиц должны различаться.
            DataTable assigned = rules.Clone();
            assigned.TableName = StoredProcedure.FnpDscDocValidationRule.Select.RetVal.AssignedRoleValidationRule;
            DataTable notAssigned = rules.Clone();
            notAssigned.TableName = StoredProcedure.FnpDscDocValidationRule.Select.RetVal.NotAssignedRoleValidationRules;
            foreach (DataRow row in rules.Rows)
            {
                bool isAssigned = row[IsAssignedColumn] != DBNull.Value && Convert.ToBoolean(row[IsAssignedColumn]);
                (isAssigned ? assigned : notAssigned).ImportRow(row);
            }

            DataTable count;
            if (source.Data.Tables.Count > 1)
            {
                count = source.Data.Tables[1].Copy();
            }
            else
            {
                count = new DataTable();
                count.Columns.Add("Count", typeof(int));
                count.Rows.Add(rules.Rows.Count);
            }
            count.TableName = StoredProcedure.FnpDscDocValidationRule.Select.RetVal.FnpDocValidationRuleCount;

            var result = new DataSet();
            result.Tables.Add(assigned);
            result.Tables.Add(notAssigned);
            result.Tables.Add(count);
            return result;
        }
    }
}
