// Stands in for the platform's ORM: the data context of the newer entities (DataContext.Fetch over filters),
// the object-XML attribute table, parameterised listings (QueryValueEx), and SQL-text queries (Query) whose
// text the in-memory store evaluates only in the simple forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using TELSAVEL.Professional.ORM.Engine.Utils;

namespace ORM.Engine
{
    /// <summary>Filters that all must hold.</summary>
    [Serializable]
    public class FilterCollection : List<Filter>
    {
        public bool Match(object o) => this.All(f => f.Match(o));
    }

    /// <summary>Fetched objects; where one object is expected, the first of them.</summary>
    public class FetchResult<T> : List<T> where T : BaseObject
    {
        public static implicit operator T(FetchResult<T> result) => result.FirstOrDefault();
    }

    /// <summary>A unit of work; the objects are the stored ones, so it only marks the scope.</summary>
    public class DataContext : IDisposable
    {
        [ThreadStatic] private static DataContext _current;
        private readonly DataContext _outer;

        public DataContext() { _outer = _current; _current = this; }

        public static DataContext Current => _current;

        /// <summary>The stored T that pass every filter (taken as one object: the first of them, or null).</summary>
        public static FetchResult<T> Fetch<T>(FilterCollection filters, PathsCollection paths = null) where T : BaseObject
        {
            var result = new FetchResult<T>();
            result.AddRange(ObjectStore.All(typeof(T)).Cast<T>().Where(o => filters == null || filters.Match(o)));
            return result;
        }

        public static void Save(BaseObject o) => o.Save();

        public void Dispose() { if (_current == this) _current = _outer; }
    }

    public partial class BaseObject
    {
        /// <summary>The data context the object was read or is saved in.</summary>
        [field: NonSerialized]
        public DataContext DataContext { get; set; }
    }

    /// <summary>The attribute paths of the object-XML entities, by type: their public attributes.</summary>
    public static class FromObjectXml
    {
        public static readonly AttributeTable AllAttributes = new AttributeTable();

        public class AttributeTable
        {
            public PathsCollection this[Type type] => TypeHelper.GetAllAttributesByType(type);
        }
    }

    /// <summary>A field of a listing under an alias ("e", "Name").</summary>
    [Serializable]
    public class AliasPath
    {
        public AliasPath(string[] parts) { Parts = parts; }
        public string[] Parts { get; }
        public override bool Equals(object obj) => obj is AliasPath a && a.Parts.SequenceEqual(Parts);
        public override int GetHashCode() => string.Join(".", Parts).GetHashCode();
        public override string ToString() => string.Join(".", Parts);
    }

    [Serializable]
    public class FieldsCollection : List<AliasPath>
    {
        public bool Exists(AliasPath path) => Contains(path);
    }

    /// <summary>A listing with named parameters (Ordering, Fields, RecordCountEx, ...).</summary>
    [Serializable]
    public abstract partial class QueryValueEx
    {
        private readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();

        public object GetParameterValue(string name) => _parameters.TryGetValue(name, out var v) ? v : null;
        public T GetParameterValue<T>(string name) => BaseObject.ConvertValue<T>(GetParameterValue(name));
        public void SetParameterValue(string name, object value) => _parameters[name] = value;

        /// <summary>Runs the listing: its rows come from the platform's data service (DataService); none given, it throws.</summary>
        public virtual object Run() => (object)DataService.Answer(this) ?? throw new NotSupportedException("The in-memory store cannot run the listing " + GetType().Name);

        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            foreach (var p in _parameters) info.AddValue(p.Key, p.Value);
        }

        /// <summary>Asks for one more field of the main entity ("e").</summary>
        public void AddField(string name)
        {
            if (!(GetParameterValue("Fields") is FieldsCollection fields)) SetParameterValue("Fields", fields = new FieldsCollection());
            var path = new AliasPath(new[] { "e", name });
            if (!fields.Exists(path)) fields.Add(path);
        }
    }

    /// <summary>
    /// The platform's data service as its host fills it: the response (a DataSet) it gives each kind of listing that
    /// runs through it; each run gets its own copy.
    /// </summary>
    public static class DataService
    {
        private static readonly Dictionary<Type, System.Data.DataSet> Responses = new Dictionary<Type, System.Data.DataSet>();

        public static void SetResponse(Type listing, System.Data.DataSet response)
        {
            lock (Responses) Responses[listing] = response;
        }

        /// <summary>A copy of the response for the listing's kind; null when the host gave none.</summary>
        public static System.Data.DataSet Answer(QueryValueEx listing)
        {
            lock (Responses) return Responses.TryGetValue(listing.GetType(), out var response) ? response.Copy() : null;
        }
    }

    /// <summary>
    /// SQL text over the store: SELECT [TOP n] * | alias.* FROM [Entity] [alias] [WHERE simple condition] [ORDER BY column
    /// [DESC]], and SELECT [DISTINCT] T.* FROM A [INNER] JOIN B ON A.column = B.column [WHERE simple conditions, each on
    /// Table.column].
    /// </summary>
    public static class SqlText
    {
        private static readonly System.Text.RegularExpressions.Regex SelectText = new System.Text.RegularExpressions.Regex(
            @"^\s*SELECT\s+(?:TOP\s+(?<top>\d+)\s+)?(?:\[?\w+\]?\.)?\*\s+FROM\s+\[?(?<from>[\w\u0400-\u04FF]+)\]?(?:\s+(?!WHERE\b|ORDER\b)(?<alias>\w+))?\s*(?:WHERE\s+(?<where>.+?))?" +
            @"\s*(?:ORDER\s+BY\s+(?<order>[\w\u0400-\u04FF.\[\]]+)(?:\s+(?<dir>ASC|DESC))?)?\s*;?\s*$",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);

        private static readonly System.Text.RegularExpressions.Regex JoinText = new System.Text.RegularExpressions.Regex(
            @"^\s*SELECT\s+(?<distinct>DISTINCT\s+)?\[?(?<sel>\w+)\]?\.\*\s+FROM\s+\[?(?<from>\w+)\]?\s+(?:INNER\s+)?JOIN\s+\[?(?<join>\w+)\]?\s+ON\s+(?<left>[\w.\[\]]+)\s*=\s*(?<right>[\w.\[\]]+)\s*(?:WHERE\s+(?<where>.+?))?\s*;?\s*$",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);

        public static List<BaseObject> Select(string sql, IDictionary<string, object> parameters)
        {
            var j = JoinText.Match(sql);
            if (j.Success) return SelectJoined(j, parameters, sql);
            var m = SelectText.Match(sql);
            if (!m.Success) throw new NotSupportedException("The in-memory store cannot evaluate this SQL: " + sql);
            var where = m.Groups["where"].Value;
            if (m.Groups["alias"].Success) where = System.Text.RegularExpressions.Regex.Replace(where, @"\[?\b" + m.Groups["alias"].Value + @"\]?\.", "");
            // The store keeps no deleted rows (Delete removes them): the ORM's deleted flag is 0 on every stored row.
            where = string.Join(" AND ", System.Text.RegularExpressions.Regex.Split(where, @"\s+AND\s+", System.Text.RegularExpressions.RegexOptions.IgnoreCase)
                .Where(t => !System.Text.RegularExpressions.Regex.IsMatch(t, @"^\s*\[?Sign_DeletedFlag\]?\s*=\s*0\s*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase)));
            var condition = m.Groups["where"].Success ? SqlCondition.Parse(where, parameters) : null;
            var rows = ObjectStore.All(PathValues.EntityType(m.Groups["from"].Value)).Where(o => condition == null || condition.Match(o));
            if (m.Groups["order"].Success)
            {
                var column = m.Groups["order"].Value.Replace("[", "").Replace("]", "");
                column = column.Substring(column.LastIndexOf('.') + 1);
                var comparer = Comparer<object>.Create((x, y) => x == null ? (y == null ? 0 : -1) : y == null ? 1 : Criterion.Compare(x, y) ?? 0);
                rows = m.Groups["dir"].Value.Equals("DESC", StringComparison.OrdinalIgnoreCase)
                    ? rows.OrderByDescending(o => PathReader.Read(o, column), comparer) : rows.OrderBy(o => PathReader.Read(o, column), comparer);
            }
            return (m.Groups["top"].Success ? rows.Take(int.Parse(m.Groups["top"].Value)) : rows).ToList();
        }

        private static readonly System.Text.RegularExpressions.Regex TableText = new System.Text.RegularExpressions.Regex(
            @"^\s*SELECT\s+(?:TOP\s+(?<top>\d+)\s+)?(?<select>.+?)\s+FROM\s+\[?(?<from>[\w\u0400-\u04FF]+)\]?(?:\s+(?!WHERE\b|ORDER\b|OFFSET\b)(?<alias>\w+))?\s*" +
            @"(?:WHERE\s+(?<where>.+?))?\s*(?:ORDER\s+BY\s+(?<order>.+?))?\s*(?:OFFSET\s+(?<offset>\d+)\s+ROWS(?:\s+FETCH\s+NEXT\s+(?<fetch>\d+)\s+ROWS\s+ONLY)?)?\s*;?\s*$",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);

        private static readonly System.Text.RegularExpressions.Regex Column = new System.Text.RegularExpressions.Regex(
            @"^(?:\[?(?<table>[\w\u0400-\u04FF]+)\]?\.)?(?:(?<all>\*)|\[?(?<column>[\w\u0400-\u04FF.]+)\]?(?:\s+AS\s+\[?(?<name>[\w\u0400-\u04FF]+)\]?)?)(?:\s+(?<dir>ASC|DESC))?$",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        /// <summary>
        /// SQL text over the store as a table: SELECT [TOP n] * | [t].* | [t].[Column] [AS [Name]], ... FROM Entity-or-view [alias]
        /// [WHERE ...] [ORDER BY [t].[Column] [DESC], ...] [OFFSET n ROWS [FETCH NEXT m ROWS ONLY]]; a column is qualified by the
        /// alias, or by the table's name when it has none. The entity is found by its
        /// name or by the table it is selected from; the condition is the given filter (the WHERE text written from it), else
        /// the simple forms; a column is an attribute path of the entity, a reference reads as its ID.
        /// </summary>
        public static System.Data.DataTable Table(string sql, IDictionary<string, object> parameters, IFilter filter)
        {
            var m = TableText.Match(sql);
            if (!m.Success) throw new NotSupportedException("The in-memory store cannot evaluate this SQL: " + sql);
            var from = m.Groups["from"].Value;
            var alias = m.Groups["alias"].Success ? m.Groups["alias"].Value : from;
            Func<string, System.Text.RegularExpressions.Match> column = text =>
            {
                var c = Column.Match(text.Trim());
                if (!c.Success || c.Groups["table"].Success && c.Groups["table"].Value != alias)
                    throw new NotSupportedException("The in-memory store cannot evaluate the column " + text + " in: " + sql);
                return c;
            };
            var type = PathValues.EntityType(from);
            Criterion condition = null;
            if (filter == null && m.Groups["where"].Success)
                condition = SqlCondition.Parse(System.Text.RegularExpressions.Regex.Replace(m.Groups["where"].Value, @"\[?\b" + alias + @"\]?\.", ""), parameters);
            IEnumerable<BaseObject> rows = ObjectStore.All(type).Where(o => filter != null ? filter.Match(o) : condition == null || condition.Match(o));
            if (m.Groups["order"].Success)
            {
                IOrderedEnumerable<BaseObject> ordered = null;
                foreach (var item in m.Groups["order"].Value.Split(','))
                {
                    var c = column(item);
                    var path = c.Groups["column"].Value;
                    var descending = c.Groups["dir"].Value.Equals("DESC", StringComparison.OrdinalIgnoreCase);
                    var comparer = Comparer<object>.Create((x, y) => x == null ? (y == null ? 0 : -1) : y == null ? 1 : Criterion.Compare(x, y) ?? 0);
                    Func<BaseObject, object> key = o => PathReader.Read(o, path);
                    ordered = ordered == null ? (descending ? rows.OrderByDescending(key, comparer) : rows.OrderBy(key, comparer))
                        : (descending ? ordered.ThenByDescending(key, comparer) : ordered.ThenBy(key, comparer));
                }
                rows = ordered;
            }
            if (m.Groups["offset"].Success) rows = rows.Skip(int.Parse(m.Groups["offset"].Value));
            var limit = m.Groups["fetch"].Success ? m.Groups["fetch"].Value : m.Groups["top"].Success ? m.Groups["top"].Value : null;
            if (limit != null) rows = rows.Take(int.Parse(limit));

            // The columns: every attribute of the entity for *, else the ones named.
            var columns = new List<Tuple<string, string>>();
            foreach (var item in m.Groups["select"].Value.Split(','))
            {
                var c = column(item);
                if (c.Groups["all"].Success)
                    columns.AddRange(TypeHelper.GetAllAttributesByType(type).Select(p => p.Name).Distinct()
                        .Where(n => PropertyType(type, n) != typeof(ChildList)).Select(n => Tuple.Create(n, n)));
                else
                    columns.Add(Tuple.Create(c.Groups["column"].Value, c.Groups["name"].Success ? c.Groups["name"].Value : c.Groups["column"].Value));
            }
            var table = new System.Data.DataTable(from);
            var values = rows.Select(o => columns.Select(c => PathReader.Read(o, c.Item1)).Select(v => v is BaseObject b ? b.ObjectID : v).ToArray()).ToList();
            for (var i = 0; i < columns.Count; i++)
            {
                var declared = PropertyType(type, columns[i].Item1);
                var columnType = declared == null ? values.Select(r => r[i]).FirstOrDefault(v => v != null)?.GetType()
                    : typeof(BaseObject).IsAssignableFrom(declared) ? typeof(int) : Nullable.GetUnderlyingType(declared) ?? declared;
                table.Columns.Add(columns[i].Item2, columnType ?? typeof(object));
            }
            foreach (var r in values) table.Rows.Add(r.Select(v => v ?? DBNull.Value).ToArray());
            return table;
        }

        private static Type PropertyType(Type type, string name) =>
            type.GetProperties().Where(p => p.Name == name && p.GetIndexParameters().Length == 0).Select(p => p.PropertyType).FirstOrDefault();

        /// <summary>The selected table's rows of the pairs that meet the ON equality and the conditions.</summary>
        private static List<BaseObject> SelectJoined(System.Text.RegularExpressions.Match m, IDictionary<string, object> parameters, string sql)
        {
            var tables = new[] { m.Groups["from"].Value, m.Groups["join"].Value };
            Func<string, Tuple<int, string>> column = path =>
            {
                var parts = path.Replace("[", "").Replace("]", "").Split('.');
                var table = parts.Length == 2 ? Array.FindIndex(tables, t => string.Equals(t, parts[0], StringComparison.OrdinalIgnoreCase)) : -1;
                if (table < 0) throw new NotSupportedException("The in-memory store cannot evaluate this SQL: " + sql);
                return Tuple.Create(table, parts[1]);
            };
            var left = column(m.Groups["left"].Value);
            var right = column(m.Groups["right"].Value);
            var selected = column(m.Groups["sel"].Value + ".x").Item1;
            var conditions = !m.Groups["where"].Success ? new List<Tuple<int, Criterion>>() :
                System.Text.RegularExpressions.Regex.Split(m.Groups["where"].Value.Trim(), @"\s+AND\s+", System.Text.RegularExpressions.RegexOptions.IgnoreCase)
                    .Select(term =>
                    {
                        var prefix = System.Text.RegularExpressions.Regex.Match(term, @"^\s*\[?(\w+)\]?\.");
                        var table = column(prefix.Groups[1].Value + ".x").Item1;
                        return Tuple.Create(table, SqlCondition.Parse(term.Substring(prefix.Length), parameters));
                    }).ToList();
            var rows = tables.Select(t => ObjectStore.All(PathValues.EntityType(t))).ToArray();
            var found = from a in rows[0]
                        from b in rows[1]
                        let pair = new[] { a, b }
                        where Criterion.Same(PathReader.Read(pair[left.Item1], left.Item2), PathReader.Read(pair[right.Item1], right.Item2))
                              && conditions.All(c => c.Item2.Match(pair[c.Item1]))
                        select pair[selected];
            return (m.Groups["distinct"].Success ? found.Distinct() : found).ToList();
        }
    }
}

// The namespace ORM.Engine.Query (of the query filters) takes the name inside ORM.Engine, so the SQL-text
// query base class is reached from the global namespace.
/// <summary>
/// A query given as SQL text by BuildCommand. Run evaluates the text in the simple forms the store knows
/// (SELECT * FROM [Entity] WHERE ...); anything else throws NotSupportedException naming the text.
/// </summary>
[Serializable]
public abstract class Query : ORM.Engine.IQuery
{
    public abstract void BuildCommand(StringBuilder command, SqlParameterCollection parameters, ref int joinsCounter);

    /// <summary>A query built from paths: Select(...).From(alias).Left(...).Where(criterion).ExecuteScalar&lt;T&gt;().</summary>
    public static ORM.Engine.PathQuery Select(params ORM.Engine.PathsCollection[] paths) => new ORM.Engine.PathQuery();

    public object Run()
    {
        var text = new StringBuilder();
        var parameters = new SqlCommand().Parameters;
        var joins = 0;
        BuildCommand(text, parameters, ref joins);
        return ORM.Engine.SqlText.Select(text.ToString(), parameters.Cast<SqlParameter>().ToDictionary(p => p.ParameterName, p => p.Value));
    }
}


namespace ORM.Engine
{
    /// <summary>
    /// A query over the store built from paths: the condition picks the main object, the joined links are held
    /// by the objects themselves, and the children are the stored objects that refer to the main one.
    /// </summary>
    public class PathQuery
    {
        private Criterion _where;
        private BaseObject _result;

        public PathQuery From(string alias) => this;
        public PathQuery Left(object relation, PathsCollection paths = null) => this;
        public PathQuery Where(Criterion criterion) { _where = criterion; return this; }
        public PathQuery Alias(string alias) => this;

        public T ExecuteScalar<T>() where T : BaseObject =>
            (T)(_result = ObjectStore.All(typeof(T)).FirstOrDefault(o => _where == null || _where.Match(o)));

        /// <summary>The stored T that refer to the object ExecuteScalar found.</summary>
        public IEnumerable<T> GetChildrenList<T>() where T : BaseObject =>
            _result == null ? Enumerable.Empty<T>() : ObjectStore.All(typeof(T)).Cast<T>().Where(o =>
                typeof(T).GetProperties().Any(p => p.PropertyType.IsInstanceOfType(_result) && p.GetIndexParameters().Length == 0 && ReferenceEquals(p.GetValue(o), _result)));
    }
}

namespace ORM.Engine.Security
{
    /// <summary>The names of the security attributes every secured object has.</summary>
    public static class BaseSaFields
    {
        public const string SecurityName = "SecurityName";
        public const string Disable = "Disable";
        public const string Hidden = "Hidden";
    }
}

namespace ORM.Engine
{
    public static class SetPartHelper
    {
        /// <summary>Every public attribute of the types, as paths.</summary>
        public static PathsCollection GetAttributesAllWithvExecution(Type[] types)
        {
            var paths = new PathsCollection();
            foreach (var t in types) paths.AddRange(TELSAVEL.Professional.ORM.Engine.Utils.TypeHelper.GetAllAttributesByType(t));
            return paths;
        }
    }
}
