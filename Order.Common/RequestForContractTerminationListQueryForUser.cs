/*
 * Runs a list query for contract-termination requests on behalf of a user. Run executes the base
 * query, checks the response, fills per-row attention flags, and stores the total count in
 * RecordCountEx. By default the flags come from the admin reduction list's static helper, and
 * subclasses may override that step. GetObjectData writes the query parameters by name, with a
 * States array of this list's own state type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZENTANO.Common;
using ZENTANO.Common.Config;
using ORM.Engine;
using RestApiService.Client;
using Rts.Tender.DataServices.WithDebug;
using Rts.Tender.RestApiService.Models;
using RequestDataRequests;

namespace Order.Common
{
    [Serializable]
    public class RequestForContractTerminationListQueryForUser : QueryValueEx, IQuery
    {

        /// <summary>
        /// The ordering is read before execute runs. The total returned by execute, not the number
        /// of rows in the table, becomes RecordCountEx.
        /// </summary>
        object IQuery.Run()
        {
            KeyValuePair<string, bool> ordering = GetParameterValue<KeyValuePair<string, bool>>("Ordering");

            int totalCounts = execute();
            HandleResponse(_response);

            DataTable result = _response.Result;
            // Attention columns are filled before sorting, so ordering by them sees computed values.
            CalculateAttentionLevelFields(result);

            result = ApplySortingAndPaging(result, ordering.Key, ordering.Value);
            SetParameterValue("RecordCountEx", totalCounts);

            return result;
        }

        // Returns the first ordering field and direction
        private void GetFirstOrderingFieldInfo(out string fieldName, out bool descending)
        {
            fieldName = null;
            descending = true;

            KeyValuePair<string, bool> ordering = GetParameterValue<KeyValuePair<string, bool>>("Ordering");
            if (!string.IsNullOrEmpty(ordering.Key))
            {
                fieldName = ordering.Key;
                descending = ordering.Value;
            }
        }

        // Prevent ordering by the field with {fieldName}
        private void RemoveOrderingField(string fieldName)
        {
            KeyValuePair<string, bool> ordering = GetParameterValue<KeyValuePair<string, bool>>("Ordering");
            if (ordering.Key == fieldName)
            {
                SetParameterValue("Ordering", new KeyValuePair<string, bool>(string.Empty, true));
            }
        }

        // Prevent usage of field with {fieldName}
        private void RemoveField(string fieldName)
        {
            FieldsCollection fields = (FieldsCollection)GetParameterValue("Fields");
            if (fields.Exists(new AliasPath(new string[] { "e", fieldName })))
            {
                fields.Remove(new AliasPath(new string[] { "e", fieldName }));
            }
        }

        /// <summary>
        /// Overrides receive the unsorted result table and may write per-row flags in place. The
        /// flags are those of the admin list: apply date missing, agree or refuse date set, and the
        /// manager's signature refused.
        /// </summary>
        protected virtual void CalculateAttentionLevelFields(System.Data.DataTable table)
        {
            // Delegates to the shared static helper. Both lists therefore set identical
            // AttentionLevel columns, and the result table must contain those columns and the date
            // fields the helper reads.
            ReductionListQueryForAdmin.CalculateAttentionLevelFields(table);
        }

        // ApplySortingAndPaging
        private System.Data.DataTable ApplySortingAndPaging(System.Data.DataTable table, string columnName, bool descending)
        {
            return table;
        }

        /// <summary>
        /// The parameters match the admin list's, except that States is cast to this list's state
        /// enum array. An unexpected type there throws InvalidCastException.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("IsMaster", (bool)GetParameterValue("IsMaster"));
            info.AddValue("UserId", (Guid)GetParameterValue("UserId"));
            info.AddValue("UserRole", (EnumRole)GetParameterValue("UserRole"));
            info.AddValue("ContractType", (EnumContractType)GetParameterValue("ContractType"));
            info.AddValue("LifeCycleType", (EnumLifeCycleType)GetParameterValue("LifeCycleType"));
            info.AddValue("ContractCorrespondType", (EnumContractCorrespondType)GetParameterValue("ContractCorrespondType"));
            info.AddValue("SearchText", (string)GetParameterValue("SearchText"));
            info.AddValue("States", (EnumRequestForContractTerminationListState[])GetParameterValue("States"));
            info.AddValue("Ordering", (KeyValuePair<string, bool>)GetParameterValue("Ordering"));
            info.AddValue("Index", GetParameterValue<int>("Index"));
            info.AddValue("Size", GetParameterValue<int>("Size"));
            info.AddValue("Fields", GetParameterValue("Fields"));
            // The Sorting table is reduced to an array of each row's first-column value, and base
            // data is appended last.
            info.AddValue("Sorting", ((DataTable)GetParameterValue("Sorting")).Rows.Cast<DataRow>().Select(row => row[0]).ToArray());
            info.AddValue("RecordCountEx", GetParameterValue<int>("RecordCountEx"));
            base.GetObjectData(info, context);
        }
    }
}
