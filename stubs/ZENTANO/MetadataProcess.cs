// Stands in for the platform's metadata process engine (namespace ZENTANO.Metadata.Process): the tree of
// process queries a listing declares (nodes, required attributes, conditions, ordering), the entity
// attribute names with their XPath in the response, the response DataSet read and written as XML, the
// iteration context, optional configuration sections and the processing statistics. Everything is kept in
// memory; running the queries against the platform's database is not part of it.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;

namespace ZENTANO.Metadata.Process
{
    /// <summary>How a query's rows are tied to its parent's result.</summary>
    public enum EnumParent { ParentResult, ParentResultFixed }

    public enum JoinMethodType { InnerJoin, LeftOuterJoin }

    /// <summary>An attribute of a metadata entity; PATH finds it anywhere in the response.</summary>
    public class MetaAttribute
    {
        public MetaAttribute(string entity, string name) { Entity = entity; Name = name; }
        public string Entity { get; }
        public string Name { get; }
        public string PATH => "//" + Entity + "/" + Name;
        public override string ToString() => Entity + "." + Name;
    }

    public static class CONTRACT
    {
        public static readonly MetaAttribute INN = new MetaAttribute("CONTRACT", "INN");
        public static readonly MetaAttribute KPP = new MetaAttribute("CONTRACT", "KPP");
        public static readonly MetaAttribute LAST_UPDATE = new MetaAttribute("CONTRACT", "LAST_UPDATE");
        public static readonly MetaAttribute VID = new MetaAttribute("CONTRACT", "VID");
    }

    public static class DT_REQ
    {
        public static readonly MetaAttribute DT_REQ_ID = new MetaAttribute("DT_REQ", "DT_REQ_ID");
        public static readonly MetaAttribute EVENT_YEAR = new MetaAttribute("DT_REQ", "EVENT_YEAR");
        public static readonly MetaAttribute INFO = new MetaAttribute("DT_REQ", "INFO");
        public static readonly MetaAttribute PROC_NO = new MetaAttribute("DT_REQ", "PROC_NO");
    }

    public static class INTERNAL_VALIDATION_LOG
    {
        public static readonly MetaAttribute IS_REJECT_ORDER = new MetaAttribute("INTERNAL_VALIDATION_LOG", "IS_REJECT_ORDER");
    }

    public static class ROW_UI_MASTER_AGREEMENT_EXT
    {
        public static readonly MetaAttribute PROTOCOL_RESULTS = new MetaAttribute("ROW_UI_MASTER_AGREEMENT_EXT", "PROTOCOL_RESULTS");
        public static readonly MetaAttribute UPLOAD_DATE = new MetaAttribute("ROW_UI_MASTER_AGREEMENT_EXT", "UPLOAD_DATE");
    }

    public static class ATTACHMENT
    {
        public static readonly MetaAttribute ID = new MetaAttribute("ATTACHMENT", "ID");
    }

    public static class CONTRACT_ADDENDUM_LIST
    {
        public static readonly MetaAttribute UPLOAD_DATE = new MetaAttribute("CONTRACT_ADDENDUM_LIST", "UPLOAD_DATE");
    }

    public static class ORDER_STAT
    {
        public static readonly MetaAttribute ORDER_STAT_ID = new MetaAttribute("ORDER_STAT", "ORDER_STAT_ID");
    }

    // The entities a typed query is declared over.
    public sealed class Entity_CONTRACT { }
    public sealed class Entity_CONTRACT_ADDENDUM_LIST { }
    public sealed class Entity_DT_REQ { }
    public sealed class Entity_CONTRACT_DOCUMENT_EXT { }
    public sealed class Entity_CheckContractBlockingV2 { }
    public sealed class Entity_CheckUserBlocking { }

    /// <summary>A node of a process query: the related nodes it loads, its required attributes and conditions.</summary>
    public class QueryNode
    {
        private readonly Dictionary<string, QueryNode> _children = new Dictionary<string, QueryNode>();

        public QueryNode(string name, QueryNode parent = null) { Name = name; Parent = parent; }

        public string Name { get; }
        public QueryNode Parent { get; }
        public bool Populated { get; private set; }
        public JoinMethodType JOIN_METHOD_TYPE { get; set; } = JoinMethodType.InnerJoin;
        public List<MetaAttribute> RequiredAttributes { get; } = new List<MetaAttribute>();
        public List<KeyValuePair<MetaAttribute, object>> Conditions { get; } = new List<KeyValuePair<MetaAttribute, object>>();
        public List<QueryNode> Subqueries { get; } = new List<QueryNode>();
        public IEnumerable<QueryNode> Children => _children.Values;

        private QueryNode Child(string name)
        {
            if (!_children.TryGetValue(name, out var child)) _children[name] = child = new QueryNode(name, this);
            return child;
        }

        /// <summary>Marks the node to be loaded; the scope returned is where its own children are declared.</summary>
        public IDisposable Populate()
        {
            for (var n = this; n != null; n = n.Parent) n.Populated = true;
            return new Scope();
        }

        public void AddRequiredAttribute(MetaAttribute attribute)
        {
            if (!RequiredAttributes.Contains(attribute)) RequiredAttributes.Add(attribute);
        }

        /// <summary>A new subquery over this node (its conditions are set with Where).</summary>
        public QueryNode Create()
        {
            var subquery = new QueryNode(Name, this);
            Subqueries.Add(subquery);
            return subquery;
        }

        public QueryNode Where(MetaAttribute attribute, object value)
        {
            Conditions.Add(new KeyValuePair<MetaAttribute, object>(attribute, value));
            return this;
        }

        public QueryNode METADATA => Child("METADATA");
        public QueryNode CONTRACT_BLOCKING_QUERY => Child("CONTRACT_BLOCKING_QUERY");
        public QueryNode ADDITIONAL_PROPERTIES => Child("ADDITIONAL_PROPERTIES");
        public QueryNode CONTRACT_DOCUMENT => Child("CONTRACT_DOCUMENT");
        public QueryNode ADD_ATTRIBUTES => Child("ADD_ATTRIBUTES");
        public QueryNode INTERNAL_VALIDATION_LOG => Child("INTERNAL_VALIDATION_LOG");
        public QueryNode EVENT_FZ44 => Child("EVENT_FZ44");
        public QueryNode ROW_CONTENT_COMPETITIVE_DOCUMENTATION_SUPPLEMENT_FZ44 => Child("ROW_CONTENT_COMPETITIVE_DOCUMENTATION_SUPPLEMENT_FZ44");
        public QueryNode EVENT => Child("EVENT");
        public QueryNode INN => Child("INN");
        public QueryNode KPP => Child("KPP");
        public QueryNode ATTACHMENT => Child("ATTACHMENT");
        public QueryNode SOURCE => Child("SOURCE");
        public QueryNode IS_BLOCKED => Child("IS_BLOCKED");

        private sealed class Scope : IDisposable { public void Dispose() { } }
    }

    /// <summary>A process query declared under a name; its rows go to ResultPath of the response.</summary>
    public class ProcessQuery : QueryNode
    {
        public ProcessQuery(string name, string resultPath, EnumParent parentMode, ProcessQuery parentQuery) : base(name)
        {
            ResultPath = resultPath;
            ParentMode = parentMode;
            ParentQuery = parentQuery;
        }

        public string ResultPath { get; }
        public EnumParent ParentMode { get; }
        public ProcessQuery ParentQuery { get; }

        /// <summary>Whether the request is checked against the database before it is processed.</summary>
        public bool CHECK_CONSISTENT { get; set; } = true;

        public MetaAttribute OrderAttribute { get; private set; }
        public bool OrderAscending { get; private set; }
        public int? Top { get; set; }

        internal void SetOrder(MetaAttribute attribute, bool ascending) { OrderAttribute = attribute; OrderAscending = ascending; }
    }

    /// <summary>The typed view of a declared process query over entity T.</summary>
    public class Query1<T> : QueryNode
    {
        public Query1(ProcessQuery query) : base(query.Name) { Query = query; }

        public ProcessQuery Query { get; }

        public int Top { get { return Query.Top ?? 0; } set { Query.Top = value; } }

        public Query1<T> OrderBy(MetaAttribute attribute, bool ascending)
        {
            Query.SetOrder(attribute, ascending);
            return this;
        }
    }

    /// <summary>The queries of one process: the first declared is the root; inside Fork the new ones hang off it.</summary>
    public class ProcessQueryTree
    {
        private readonly Dictionary<string, ProcessQuery> _queries = new Dictionary<string, ProcessQuery>();
        private readonly Dictionary<string, object> _typed = new Dictionary<string, object>();
        private int _forks;

        public ProcessQuery Root { get; private set; }
        public IEnumerable<ProcessQuery> Queries => _queries.Values;

        public ProcessQuery Create(string name, string resultPath, EnumParent parentMode)
        {
            var query = new ProcessQuery(name, resultPath, parentMode, _forks > 0 ? Root : null);
            _queries[name] = query;
            if (Root == null) Root = query;
            return query;
        }

        public Query1<T> Create<T>(string name)
        {
            if (!_queries.TryGetValue(name, out var query))
                throw new InvalidOperationException("No process query is declared under the name " + name);
            if (!_typed.TryGetValue(name, out var typed)) _typed[name] = typed = new Query1<T>(query);
            return (Query1<T>)typed;
        }

        public IDisposable Fork()
        {
            _forks++;
            return new ForkScope(this);
        }

        private sealed class ForkScope : IDisposable
        {
            private ProcessQueryTree _tree;
            public ForkScope(ProcessQueryTree tree) { _tree = tree; }
            public void Dispose() { if (_tree != null) { _tree._forks--; _tree = null; } }
        }
    }

    /// <summary>The data of the iteration that runs on this thread.</summary>
    public class IterationContext
    {
        [ThreadStatic] private static IterationContext _current;

        public static IterationContext Current => _current ?? (_current = new IterationContext());

        public object Data { get; set; }
    }

    /// <summary>The notification logic section of the configuration.</summary>
    public class NotifLogicConfig
    {
        public bool SaveInfo { get; set; }
    }

    /// <summary>Configuration sections by name; a section nobody set reads as its defaults.</summary>
    public static class Configurator
    {
        private static readonly Dictionary<string, object> Sections = new Dictionary<string, object>();

        public static void SetConfig(string section, object config) { lock (Sections) Sections[section] = config; }

        public static T GetConfigOptional<T>(string section) where T : new()
        {
            lock (Sections)
                return Sections.TryGetValue(section, out var config) && config is T t ? t : new T();
        }
    }

    /// <summary>Whether processes run in check mode (every outcome is recorded).</summary>
    public static class CheckMode
    {
        public static bool Check { get; set; }
    }

    /// <summary>The statistics of processing one order: its steps in order.</summary>
    public class NotificationStatistic
    {
        private static readonly Dictionary<long, NotificationStatistic> All = new Dictionary<long, NotificationStatistic>();

        public NotificationStatistic(long orderStatId) { OrderStatId = orderStatId; }

        public long OrderStatId { get; }
        public List<ProcessingStep> Steps { get; } = new List<ProcessingStep>();

        public static NotificationStatistic AddNotificationStatistic(long orderStatId)
        {
            lock (All)
            {
                if (!All.TryGetValue(orderStatId, out var stat)) All[orderStatId] = stat = new NotificationStatistic(orderStatId);
                return stat;
            }
        }

        public static NotificationStatistic Find(long orderStatId) { lock (All) return All.TryGetValue(orderStatId, out var s) ? s : null; }

        public ProcessingStep AddProcessingStep(string name)
        {
            var step = new ProcessingStep(name);
            Steps.Add(step);
            return step;
        }
    }

    public class ProcessingStep
    {
        public ProcessingStep(string name) { Name = name; }
        public string Name { get; }
        public string Result { get; set; }
        public bool AccessError { get; set; }
    }

    /// <summary>The text of a response node, read as the number, flag or text it holds.</summary>
    public struct XmlNodeValue
    {
        public XmlNodeValue(string text) { Text = text; }
        public string Text { get; }

        /// <summary>Empty text (no node) reads as 0.</summary>
        public static explicit operator long(XmlNodeValue v) => string.IsNullOrEmpty(v.Text) ? 0 : long.Parse(v.Text, System.Globalization.CultureInfo.InvariantCulture);
        public static explicit operator int(XmlNodeValue v) => (int)(long)v;
        /// <summary>A number is true when not 0; otherwise the text is True or False.</summary>
        public static explicit operator bool(XmlNodeValue v) => long.TryParse(v.Text, out var n) ? n != 0 : bool.Parse(v.Text);
        public override string ToString() => Text;
    }

    /// <summary>The response DataSet read and written as XML (root element: the DataSet's name).</summary>
    public static class DataSetXml
    {
        private static XDocument Read(DataSet ds) => XDocument.Parse(ds.GetXml());

        /// <summary>The DataSet read again from the document, its tables too (a table's rows written in are new tables).</summary>
        private static void Write(DataSet ds, XDocument doc)
        {
            ds.Reset();
            using (var reader = new StringReader(doc.ToString()))
                ds.ReadXml(reader, XmlReadMode.InferSchema);
        }

        /// <summary>The first node at the XPath; throws when there is none.</summary>
        public static XElement GetXmlNode(this DataSet ds, string xpath) =>
            ds.TryGetXmlNode(xpath) ?? throw new InvalidOperationException("The response has no node " + xpath);

        /// <summary>The first node at the XPath, or null.</summary>
        public static XElement TryGetXmlNode(this DataSet ds, string xpath) => Read(ds).XPathSelectElement(xpath);

        /// <summary>The value of the node at the XPath, or the default text when there is none.</summary>
        public static XmlNodeValue GetXmlNodeDefault(this DataSet ds, string xpath, string defaultText)
        {
            var node = ds.TryGetXmlNode(xpath);
            return new XmlNodeValue(node != null ? node.Value : defaultText);
        }

        /// <summary>
        /// Sets every node at the XPath: DBNull empties it, a DataTable becomes its rows, anything else its text.
        /// </summary>
        public static void SetXmlNode(this DataSet ds, string xpath, object value)
        {
            var doc = Read(ds);
            foreach (var node in doc.XPathSelectElements(xpath).ToList())
            {
                if (value is DataTable table)
                {
                    using (var writer = new StringWriter())
                    {
                        table.WriteXml(writer);
                        node.ReplaceNodes(XElement.Parse(writer.ToString()).Elements());
                    }
                }
                else
                    node.Value = value == null || value is DBNull ? string.Empty : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            }
            Write(ds, doc);
        }

        /// <summary>The node's value; no node gives empty text.</summary>
        public static XmlNodeValue InnerValue(this XElement node) => new XmlNodeValue(node?.Value);
    }

    /// <summary>The response DataSet as a container of XML nodes.</summary>
    public class DataSetXmlNodeContainer
    {
        public DataSetXmlNodeContainer(DataSet dataSet) { DataSet = dataSet; }

        public DataSet DataSet { get; }

        public XElement TryGetXmlNode(string xpath) => DataSet.TryGetXmlNode(xpath);
    }
}
