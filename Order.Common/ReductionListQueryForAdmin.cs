/*
 * Runs a reduction-list query and derives a State code for each returned row. Run executes the
 * base query, checks the response, then fills the State column from dates stored in each row's
 * StringDescriptionXml before publishing the total count in RecordCountEx.
 * GetContractPropertyValue reads those dates: it picks the manager or the customer field according
 * to the row's contract type and parses the value as a date. A static helper derives attention
 * flags from the same dates and is shared with the user termination list query. GetObjectData
 * writes the query parameters by name for serialization.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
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
    public class ReductionListQueryForAdmin : QueryValueEx, IQuery
    {

        /// <summary>
        /// The ordering is read before execute runs. The count that execute returns is the total
        /// across all pages, and that total, not the row count of the returned table, goes into
        /// RecordCountEx.
        /// </summary>
        object IQuery.Run()
        {
            KeyValuePair<string, bool> ordering = GetParameterValue<KeyValuePair<string, bool>>("Ordering");

            int totalCounts = execute();
            HandleResponse(_response);

            DataTable result = _response.Result;
            // State is filled in place before sorting, so a sort on State sees the computed
            // values.
            CalculateState(result);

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

        // Ensures service has all data that is requested by user
        private void AddRequiredFields()
        {
            AddField("Id");
            GetFirstOrderingFieldInfo(out string firstOrderFieldName, out bool descending);
            switch (firstOrderFieldName)
            {
                case "OrderNotifiedDateTime":
                    AddField("ManagerNotifiedDate2");
                    break;
                case "SupplierNotifiedDate":
                    AddField("SupplierNotifiedDate2");
                    break;
            }
        }

        /// <summary>Calculates State</summary>
        private void CalculateState(DataTable table)
        {
            // Each row moves through the steps in this order: apply, then agree or refuse, then
            // terminate and processed. The state is the furthest step whose date is present.
            foreach (DataRow row in table.Rows)
            {
                DateTime? applyDateTime = GetContractPropertyValue<DateTime>(row, "ManagerApplyTerminationDateOnlyDate", "CustomerApplyTerminationDateOnlyDate");
                DateTime? agreeDateTime = GetContractPropertyValue<DateTime>(row, "ManagerAgreeTerminateDateOnlyDate", "CustomerAgreeTerminateDateOnlyDate");
                DateTime? refuseDateTime = GetContractPropertyValue<DateTime>(row, "ManagerRefuseTerminateDateOnlyDate", "CustomerRefuseTerminateDateOnlyDate");
                DateTime? terminateDateTime = GetContractPropertyValue<DateTime>(row, "TerminateDateTime", null);
                DateTime? processedDateTime = (DateTime?)row["ProcessedDateTime"];
                DateTime dbMaxDate = new DateTime(4000, 1, 1);

                // The && operator binds tighter than ||. If HimselfSupplier is true, the row's
                // SupplierId is compared with the current participant. Otherwise its CustomerId is
                // compared. The initiator flag only chooses between the paired states.
                bool initiator = (bool)row["HimselfSupplier"] && (Guid)row["SupplierId"] == ClientProxy.ParticipantId || !(bool)row["HimselfSupplier"] && (Guid)row["CustomerId"] == ClientProxy.ParticipantId;

                EnumReductionListState state = EnumReductionListState.Unknown;
                // With no apply date the row is NewSupplier. This includes every row whose XML
                // holds a StringId, because the date reader returns null for those rows.
                if (applyDateTime == null)
                {
                    state = EnumReductionListState.NewSupplier;
                }
                else
                {
                    if (agreeDateTime == null)
                    {
                        if (refuseDateTime == null)
                        {
                            state = initiator ? EnumReductionListState.Initiator : EnumReductionListState.Addressee;
                        }
                        else
                        {
                            state = EnumReductionListState.Refuse;
                        }
                    }
                    else
                    {
                        // These are lifted comparisons, so a null terminateDateTime makes both
                        // tests false and the row becomes TerminateNotice. For example, an agree
                        // date one day after the terminate date passes the first test, and the
                        // processed date then decides the next branch.
                        if (agreeDateTime > terminateDateTime || terminateDateTime > dbMaxDate.AddDays(-1))
                        {
                            // A processed date later than the day before dbMaxDate gives an AP
                            // state. Otherwise the task state decides between Complete and
                            // ToSetAnnexStatus.
                            if (processedDateTime > dbMaxDate.AddDays(-1))
                            {
                                state = initiator ? EnumReductionListState.APInitiator : EnumReductionListState.APAddressee;
                            }
                            else
                            {
                                state = EnumEFTaskState.Complete == (EnumEFTaskState?)row["EFTaskState"] ? EnumReductionListState.Complete : EnumReductionListState.ToSetAnnexStatus;
                            }
                        }
                        else
                        {
                            state = EnumReductionListState.TerminateNotice;
                        }
                    }
                }
                // The state is stored as its integer value, so the State column holds the enum
                // number.
                row["State"] = (int)state;
            }
        }

        /// <summary>
        /// Static and internal so the user termination query can reuse it. It sets four flags per
        /// row from the same dates that CalculateState reads.
        /// </summary>
        internal static void CalculateAttentionLevelFields(System.Data.DataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                DateTime? applyDateTime = GetContractPropertyValue<DateTime>(row, "ManagerApplyTerminationDateOnlyDate", "CustomerApplyTerminationDateOnlyDate");
                DateTime? agreeDateTime = GetContractPropertyValue<DateTime>(row, "ManagerAgreeTerminateDateOnlyDate", "CustomerAgreeTerminateDateOnlyDate");
                DateTime? refuseDateTime = GetContractPropertyValue<DateTime>(row, "ManagerRefuseTerminateDateOnlyDate", "CustomerRefuseTerminateDateOnlyDate");

                // The flag is true only when ManagerToSignReduce is explicitly false. Both true
                // and null give false.
                bool toSign = (bool?)row["ManagerToSignReduce"] == false;

                row["AttentionLevelApplyDate"] = applyDateTime == null ? true : false;
                row["AttentionLevelAgreeDate"] = agreeDateTime != null ? true : false;
                row["AttentionLevelRefuseDate"] = refuseDateTime != null ? true : false;
                row["AttentionLevelToSign"] = toSign;
            }
        }

        /// <summary>
        /// Returns null when the row's XML contains a StringId element or when the chosen field is
        /// absent. Otherwise it returns the field value parsed as a date.
        /// </summary>
        private static Nullable<T> GetContractPropertyValue<T>(DataRow row, string managerFieldName, string customerFieldName) where T : struct
        {
            EFStringDescription sd;
            long idOrder = (long)row["IdOrder"];
            long suppliersContractId = (long)row["SuppliersContractId"];
            long customersContractId = (long)row["CustomersContractId"];

            string value;
            if (Regex.Match(row["StringDescriptionXml"].ToString(), @"<StringId>(\w*)</StringId>").Success)
                return null;
            else
            {
                sd = new EFStringDescription(row["StringDescriptionXml"].ToString());
            }
            // Rows of the Suppliers contract type read the manager field name. Every other
            // contract type reads the customer field name.
            EnumContractType manhasonContractType = (EnumContractType)row["ManbsonContractType"];
            if (manhasonContractType == EnumContractType.Suppliers)
            {
                value = sd.Find(managerFieldName);
            }
            else
            {
                value = sd.Find(customerFieldName);
            }
            // The value must match yyyy.MM.dd exactly, otherwise ParseExact throws
            // FormatException. The boxed DateTime unboxes only to DateTime?, so callers pass
            // DateTime as T.
            return value != null ? (T?)(object)DateTime.ParseExact(value, "yyyy.MM.dd", null) : null;
        }

        // ApplySortingAndPaging
        private System.Data.DataTable ApplySortingAndPaging(System.Data.DataTable table, string columnName, bool descending)
        {
            return table;
        }

        /// <summary>
        /// Each query parameter is added under its own name and cast to its expected type, so a
        /// missing or mistyped parameter throws here. Base data is written last.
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
            info.AddValue("States", (EnumReductionListState[])GetParameterValue("States"));
            info.AddValue("Ordering", (KeyValuePair<string, bool>)GetParameterValue("Ordering"));
            info.AddValue("Index", GetParameterValue<int>("Index"));
            info.AddValue("Size", GetParameterValue<int>("Size"));
            info.AddValue("Fields", GetParameterValue("Fields"));
            // Only the first column of each Sorting row is kept, flattened into an array.
            info.AddValue("Sorting", ((DataTable)GetParameterValue("Sorting")).Rows.Cast<DataRow>().Select(row => row[0]).ToArray());
            info.AddValue("RecordCountEx", GetParameterValue<int>("RecordCountEx"));
            base.GetObjectData(info, context);
        }
    }
}
