using System;
using System.Data;
using System.Linq;
using ZENTANO.Metadata.Process;

namespace Order.Common
{
    // The declaration side of the GRBS customers listing: its process queries, the XPath of the nodes it
    // reads, the consistency rules and the customers table it writes into the response.
    public partial class ReductionCustomersListForGRBS
    {
        private static readonly string aIsBlocked;
        private static readonly string aIsContractBlocked;
        private static readonly string aProtocolResult;
        private static readonly string aProtocolResultUploadDate;
        private static readonly string aContractState;
        private static readonly string aCustomerContractActionDeadline;

        /// <summary>The configuration section of the notification logic.</summary>
        private const string Section = "NotifLogic";

        [NonSerialized]
        private readonly ProcessQueryTree _queries = new ProcessQueryTree();

        /// <summary>The declared process queries (the first one is the root).</summary>
        public ProcessQueryTree Queries
        {
            get { return _queries; }
        }

        /// <summary>The node of the response where the root query writes its rows.</summary>
        public string Path
        {
            get { return _queries.Root == null ? null : "/" + _queries.Root.ResultPath; }
        }

        private ProcessQuery Create(string name, string resultPath, EnumParent parentMode = EnumParent.ParentResult)
        {
            return _queries.Create(name, resultPath, parentMode);
        }

        private Query1<T> Create<T>(string name)
        {
            return _queries.Create<T>(name);
        }

        private IDisposable Fork()
        {
            return _queries.Fork();
        }

        /// <summary>
        /// Правила 1 и 2: заявка не заблокирована другим пользователем, договор не заблокирован.
        /// </summary>
        private bool CheckRequestConsistency(DataSetXmlNodeContainer container)
        {
            return !IsSet(container.TryGetXmlNode(aIsBlocked)) && !IsSet(container.TryGetXmlNode(aIsContractBlocked));
        }

        private static bool IsSet(System.Xml.Linq.XElement node)
        {
            return node != null && !string.IsNullOrEmpty(node.Value) && (bool)node.InnerValue();
        }

        /// <summary>
        /// Правило 4: список заказчиков ответа текущей итерации - по строке на каждую запись RECORDSET/ITEM, с
        /// состоянием договора, сроком действия заказчика и результатом протокола с датой его загрузки.
        /// </summary>
        private DataTable GetCustomersListDataTable()
        {
            var table = new DataTable("CUSTOMER");
            table.Columns.Add("CONTRACT_STATE");
            table.Columns.Add("CUSTOMER_CONTRACT_ACTION_DEADLINE");
            table.Columns.Add("PROTOCOL_RESULTS");
            table.Columns.Add("UPLOAD_DATE");

            var ds = IterationContext.Current.Data as DataSet;
            if (ds == null)
                return table;

            var protocolResult = ds.TryGetXmlNode(aProtocolResult);
            var protocolResultUploadDate = ds.TryGetXmlNode(aProtocolResultUploadDate);
            var doc = System.Xml.Linq.XDocument.Parse(ds.GetXml());
            var states = System.Xml.XPath.Extensions.XPathSelectElements(doc, aContractState).ToList();
            var deadlines = System.Xml.XPath.Extensions.XPathSelectElements(doc, aCustomerContractActionDeadline).ToList();

            for (var i = 0; i < Math.Max(states.Count, deadlines.Count); i++)
            {
                table.Rows.Add(
                    i < states.Count ? states[i].Value : null,
                    i < deadlines.Count ? deadlines[i].Value : null,
                    protocolResult == null ? null : protocolResult.Value,
                    protocolResultUploadDate == null ? null : protocolResultUploadDate.Value);
            }

            return table;
        }
    }
}
