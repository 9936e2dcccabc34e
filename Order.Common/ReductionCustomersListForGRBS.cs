/*
 * Runs a query for one request and its contract into a DataSet, then applies the process rules and
 * writes per-customer attention levels. The constructor registers sub-queries under named result
 * paths, chooses the attributes each one loads, and sets the static path strings once per type.
 * Run executes them and publishes the DataSet to IterationContext.Current. It rejects a request
 * with no valid DT_REQ_ID or one failing the consistency check. It then sets VALID_LEVEL and
 * JOIN_DATE, builds the customers list, adds WARNING_LEVEL to every row, and sorts and pages the
 * list from the Ordering, Size and Index parameters. Processing steps go to the notification
 * statistics for the order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ORM.Engine;
using System.Data;
using System.Data.SqlClient;
using System.Xml.XPath;

using ZENTANO.Metadata.Process;
using Order.Constant;
using Fz44.Common;
using Telsavel.Tender.RestApiService.Infrastructure.Daos;
using SignatureValidator;
using SignatureValidator.Result;

namespace Order.Common
{
    [Serializable]
    public partial class ReductionCustomersListForGRBS : QueryValueEx, IQuery
    {
        #region Constructor

        /// <summary>
        /// Turns each single-segment path into its string form once, so instances reuse these
        /// strings.
        /// </summary>
        static ReductionCustomersListForGRBS()
        {
            aIsBlocked = new Path(new string[] { "/DT_RESPONSE/BLOCKING/ITEM/IS_BLOCKED" }).ToString();
            aIsContractBlocked = new Path(new string[] { "/DT_RESPONSE/RECORDSET/CONTRACT_BLOCKING/SOURCE/IS_BLOCKED" }).ToString();
            aProtocolResult = new Path(new string[] { "/DT_RESPONSE/RECORDSET/CONTRACT_DOCUMENT_EXT/ATTACHMENT/SOURCE/PROTOCOL_RESULTS" }).ToString();
            aProtocolResultUploadDate = new Path(new string[] { "/DT_RESPONSE/RECORDSET/CONTRACT_DOCUMENT_EXT/ATTACHMENT/SOURCE/UPLOAD_DATE" }).ToString();
            aContractState = new Path(new string[] { "/DT_RESPONSE/RECORDSET/ITEM/CONTRACT_STATE" }).ToString();
            aCustomerContractActionDeadline = new Path(new string[] { "/DT_RESPONSE/RECORDSET/ITEM/CUSTOMER_CONTRACT_ACTION_DEADLINE" }).ToString();
        }

        public ReductionCustomersListForGRBS()
        {
            //CHECK_CONSISTENT="False" Отменять заявку, даже если некоторые из ее атрибутов(например, состояние контракта) в БД устарела
            Create("Reduce_Customers", "DT_RESPONSE/RECORDSET/ITEM", EnumParent.ParentResultFixed).CHECK_CONSISTENT = false;

            using (Fork())
            {
                Create("DT_REQ", "DT_RESPONSE/RECORDSET/CONTRACT_DOCUMENT_EXT/CONTRACT_DOCUMENT/DT_REQ");
                Create("Lot_Application/CONTRACT", "DT_RESPONSE/RECORDSET/ITEM");
                Create("CONTRACT_DOCUMENT_EXT", "DT_RESPONSE/RECORDSET/CONTRACT_DOCUMENT_EXT", EnumParent.ParentResultFixed);
                Create("Lot_Application/CONTRACT/CONTRACT_ADDENDUM_LIST", "DT_RESPONSE/RECORDSET/ITEM");

                Create("CheckContractBlockingV2", "DT_RESPONSE/RECORDSET/CONTRACT_BLOCKING", EnumParent.ParentResultFixed);
                Create("Attachment", "DT_RESPONSE/RECORDSET/CONTRACT_DOCUMENT_EXT/ATTACHMENT", EnumParent.ParentResultFixed);
                Create("CheckUserBlocking", "DT_RESPONSE/BLOCKING", EnumParent.ParentResultFixed);
            }

            //по договору
            Query1<Entity_CONTRACT_ADDENDUM_LIST> QueryAddendumCA = Create<Entity_CONTRACT_ADDENDUM_LIST>("Lot_Application/CONTRACT/CONTRACT_ADDENDUM_LIST");
            // Top = 1 keeps only the first addendum in UPLOAD_DATE order, so at most one addendum
            // row joins each contract.
            QueryAddendumCA.OrderBy(CONTRACT_ADDENDUM_LIST.UPLOAD_DATE, false).Top = 1; AddRequiredAttributes();
            Query1<Entity_CONTRACT> QueryCA = Create<Entity_CONTRACT>("Lot_Application/CONTRACT");
            QueryCA.METADATA.CONTRACT_BLOCKING_QUERY.Populate();
            QueryCA.ADDITIONAL_PROPERTIES.Populate();
            QueryCA.CONTRACT_DOCUMENT.Populate();
            QueryCA.AddRequiredAttribute(CONTRACT.INN);
            QueryCA.AddRequiredAttribute(CONTRACT.KPP);
            QueryCA.AddRequiredAttribute(CONTRACT.LAST_UPDATE);
            QueryCA.AddRequiredAttribute(CONTRACT.VID);

            //DT_REQ
            //ЭФ_ОДЗ
            Query1<Entity_DT_REQ> QueryDT_REQ = Create<Entity_DT_REQ>("DT_REQ");
            QueryDT_REQ.ADD_ATTRIBUTES.Populate();
            QueryDT_REQ.AddRequiredAttribute(DT_REQ.DT_REQ_ID);
            QueryDT_REQ.AddRequiredAttribute(DT_REQ.EVENT_YEAR);
            QueryDT_REQ.AddRequiredAttribute(DT_REQ.INFO);
            QueryDT_REQ.AddRequiredAttribute(DT_REQ.PROC_NO);
            // Only validation log rows flagged IS_REJECT_ORDER are joined to the request.
            QueryDT_REQ.INTERNAL_VALIDATION_LOG.Create().Where(INTERNAL_VALIDATION_LOG.IS_REJECT_ORDER, true);
            using (QueryDT_REQ.EVENT_FZ44.Populate())
            {
                QueryDT_REQ.EVENT_FZ44.INN.Populate();
                QueryDT_REQ.EVENT_FZ44.KPP.Populate();
            }
            using (QueryDT_REQ.ROW_CONTENT_COMPETITIVE_DOCUMENTATION_SUPPLEMENT_FZ44.Populate())
            {
                QueryDT_REQ.ROW_CONTENT_COMPETITIVE_DOCUMENTATION_SUPPLEMENT_FZ44.EVENT.Populate();
                QueryDT_REQ.ROW_CONTENT_COMPETITIVE_DOCUMENTATION_SUPPLEMENT_FZ44.INN.Populate();
                QueryDT_REQ.ROW_CONTENT_COMPETITIVE_DOCUMENTATION_SUPPLEMENT_FZ44.KPP.Populate();
            }

            //CONTRACT_DOCUMENT_EXT - Вложенные документы договора
            var queryDOC = Create<Entity_CONTRACT_DOCUMENT_EXT>("CONTRACT_DOCUMENT_EXT");
            queryDOC.ATTACHMENT.Populate();
            queryDOC.CONTRACT_DOCUMENT.Populate();
            // A left outer join keeps contract documents that have no attachment in the result.
            queryDOC.ATTACHMENT.JOIN_METHOD_TYPE = JoinMethodType.LeftOuterJoin;
            using (queryDOC.ATTACHMENT.SOURCE.Populate())
            {
                queryDOC.ATTACHMENT.SOURCE.AddRequiredAttribute(ROW_UI_MASTER_AGREEMENT_EXT.PROTOCOL_RESULTS);
                queryDOC.ATTACHMENT.SOURCE.AddRequiredAttribute(ROW_UI_MASTER_AGREEMENT_EXT.UPLOAD_DATE);
            }
            queryDOC.CONTRACT_DOCUMENT.AddRequiredAttribute(ATTACHMENT.ID);

            //CheckContractBlockingV2
            var queryCB = Create<Entity_CheckContractBlockingV2>("CheckContractBlockingV2");
            queryCB.IS_BLOCKED.Populate();
            queryCB.SOURCE.Populate();

            //CheckUserBlocking
            //проверяет, не блокирована ли заявка другим пользователем
            var queryUB = Create<Entity_CheckUserBlocking>("CheckUserBlocking");
            queryUB.IS_BLOCKED.Populate();
        }
        #endregion

        #region IQuery Members

        object IQuery.Run()
        {
            // The base query fills the DataSet. Storing it in IterationContext.Current makes it
            // reachable by other code running in the same iteration.
            DataSet ds = (DataSet)base.Run();
            IterationContext.Current.Data = ds;

            // SaveInfo decides below whether outcome steps are recorded outside check mode.
            var saveInfo = Configurator.GetConfigOptional<NotifLogicConfig>(Section).SaveInfo;

            var logNode = ds.GetXmlNode("/DT_RESPONSE/RECORDSET/ITEM/REQUEST/SYSTEM_PROCESSING_INFO");
            // Statistics are keyed by the ORDER_STAT_ID read from the result, so that value must
            // be present and convert to long.
            var stat = NotificationStatistic.AddNotificationStatistic((long)ds.GetXmlNode(ORDER_STAT.ORDER_STAT_ID.PATH).InnerValue());
            stat.AddProcessingStep("Проход процесса 'Откликнуться на предупреждение'").Result = "Определены параметры процесса BP.ReductionCustomersListForGRBS";

            // A DT_REQ_ID of zero or less marks the request as rejected with an access error.
            // Returning null stops all later rules.
            if ((int)ds.GetXmlNode(DT_REQ.DT_REQ_ID.PATH).InnerValue() <= 0)
            {
                stat.AddProcessingStep("Отклонена заявка").AccessError = true;
                return null;
            }

            //Правила 1 и 2
            if (!CheckRequestConsistency(new DataSetXmlNodeContainer(ds)))
            {
                return null;
            }

            //Правило 3
            ds.SetXmlNode("/DT_RESPONSE/RECORDSET/ITEM/VALID_LEVEL", 3);
            ds.SetXmlNode("/DT_RESPONSE/RECORDSET/ITEM/JOIN_DATE", System.DBNull.Value);
            //Правило 4
            var list = GetCustomersListDataTable();
            FillWarnings(list);
            // Ordering carries the sort column in Key and the descending flag in Value.
            KeyValuePair<string, bool> ordering = GetParameterValue<KeyValuePair<string, bool>>("Ordering");
            list = ApplySortingAndPaging(list, ordering.Key, ordering.Value);

            // A missing VID node skips the write. Otherwise the node's value must cast to int and
            // equal one of the four listed constants.
            if (ds.TryGetXmlNode(CONTRACT.VID.PATH) is var vidNode && vidNode != null &&
                (int)vidNode.InnerValue() is var vidValue &&
                (vidValue == Constant.Constant.VID_PKI ||
                 vidValue == Constant.Constant.VID_UCHET_PKI ||
                 vidValue == Constant.Constant.VID_SMP ||
                 vidValue == Constant.Constant.VID_UCHET_SMP))
            {
                ds.SetXmlNode(DT_REQ.DT_REQ_ID.PATH,list);
            }

            // Marks the edits made to the Item table as accepted, so its rows no longer show as
            // modified.
            ds.Tables["Item"].AcceptChanges();

            // Outcome steps are recorded only in check mode or when SaveInfo is on. In check mode
            // the request is always reported as matching.
            if (CheckMode.Check || saveInfo)
            {
                // When VALID_LEVEL is absent under this query's path, the default "True" counts as
                // matching.
                if (CheckMode.Check || (bool)ds.GetXmlNodeDefault(this.Path + "/VALID_LEVEL", "True"))
                {
                    stat.AddProcessingStep("Проход процесса 'Откликнуться на предупреждение'").Result = "Заявка соответствует условиям процесса";
                }
                else
                {
                    stat.AddProcessingStep("Проход процесса 'Откликнуться на предупреждение'").Result = "Заявка не соответствует условиям процесса";
                }
            }

            return ds;
        }
        #endregion

        #region Additional Methods
        private void AddRequiredAttributes()
        {
            //Добавлять required аттрибуты
            //последнее дополнение выбирается по дате загрузки - она загружается с ним
            Create<Entity_CONTRACT_ADDENDUM_LIST>("Lot_Application/CONTRACT/CONTRACT_ADDENDUM_LIST").AddRequiredAttribute(CONTRACT_ADDENDUM_LIST.UPLOAD_DATE);
        }

        /// <summary>
        /// Every row gets a WARNING_LEVEL value. An empty table gets no rows and also no added
        /// column, because the column is created on the first row.
        /// </summary>
        private void FillWarnings(DataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                this.GetWarningLevel(row);
            }
        }

        private void GetWarningLevel(DataRow row)
        {
            //вычисление уровня события: договор ждёт действия заказчика, срок действия - сегодня или прошёл
            //(высокий), завтра (средний), позже (низкий); иначе уровня нет
            const string column = "WARNING_LEVEL";
            // The column is added once, while the first row is handled. Later rows find it already
            // present.
            if (!row.Table.Columns.Contains(column))
                row.Table.Columns.Add(column, typeof(int));
            int state;
            DateTime deadline;
            var level = Reduction.AttentionLevels.None;
            // A DBNull field converts to an empty string, so TryParse fails and the level stays
            // None. A state outside the three accepted by CheckContractState also gives None. The
            // deadline is parsed with the invariant culture, so a local-format date can fail to
            // parse.
            if (int.TryParse(Convert.ToString(row["CONTRACT_STATE"]), out state) && CheckContractState(state)
                && DateTime.TryParse(Convert.ToString(row["CUSTOMER_CONTRACT_ACTION_DEADLINE"]), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out deadline))
            {
                // Only calendar dates are compared. For a deadline of today, days is 0 and the
                // level is High. A deadline yesterday gives -1, also High. Tomorrow gives 1,
                // Medium. Two days ahead gives 2, Low.
                var days = (deadline.Date - DateTime.Now.Date).TotalDays;
                level = days <= 0 ? Reduction.AttentionLevels.High : days <= 1 ? Reduction.AttentionLevels.Medium : Reduction.AttentionLevels.Low;
            }
            // The enum is stored as its int value, matching the column's int type.
            row[column] = (int)level;
        }

        private bool CheckContractState(int contractState)
        {
            //действия заказчика ждёт договор на формировании, подписанный участником или отклонённый им
            return contractState == ContractState.FormationId
                || contractState == ContractState.SignedByParticipantId
                || contractState == ContractState.RejectedByParticipantId;
        }

        private DataTable ApplySortingAndPaging(DataTable table, string columnName, bool descending)
        {
            //по столбцу columnName (не задан - в исходном порядке), страница Index (с 0) по Size строк (0 - все)
            var view = new DataView(table);
            // An empty or unknown column name leaves the view unsorted. Brackets let column names
            // with spaces or special characters work in the Sort expression.
            if (!string.IsNullOrEmpty(columnName) && table.Columns.Contains(columnName))
                view.Sort = "[" + columnName + "]" + (descending ? " DESC" : "");
            int size = GetParameterValue<int>("Size");
            // Clone copies only the schema, WARNING_LEVEL included. ImportRow then copies each
            // chosen row with its values.
            var result = table.Clone();
            // With Size 10 and Index 2, rows 20 to 29 of the sorted view are taken. A Size of zero
            // or less returns every row and ignores Index.
            foreach (DataRowView row in view.Cast<DataRowView>().Skip(size > 0 ? GetParameterValue<int>("Index") * size : 0).Take(size > 0 ? size : int.MaxValue))
                result.ImportRow(row.Row);
            return result;
        }
        #endregion
    }
}
