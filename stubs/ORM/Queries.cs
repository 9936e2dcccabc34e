// Stands in for the platform's ORM: the object query language (ObjectQuery.Load over "{path}" text), the
// descriptor-based lookups (BaseObjectContainer), ObjectsCache and the object context. All are evaluated in
// memory over the stored objects; text they cannot evaluate throws NotSupportedException naming it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace ORM.Engine
{
    public enum SortOrder { Ascending, Descending }

    /// <summary>Reads paths that may pass through lists: every value reached.</summary>
    public static class PathValues
    {
        public static IEnumerable<object> ReadAll(object target, string path)
        {
            IEnumerable<object> current = new[] { target };
            if (string.IsNullOrEmpty(path)) return current;
            foreach (var part in path.Split('.'))
                current = current.Where(o => o != null).SelectMany(o => Flatten(PathReader.Read(o, part))).ToList();
            return current;
        }

        private static IEnumerable<object> Flatten(object v) =>
            v is IEnumerable e && !(v is string) && !(v is byte[]) ? e.Cast<object>() : new[] { v };

        /// <summary>The type stored under the entity name, or the entity selected from the table or view of that name (CommonTableName).</summary>
        public static Type EntityType(string name)
        {
            name = name.Trim('[', ']', ' ');
            var entities = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                .SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .Where(t => typeof(BaseObject).IsAssignableFrom(t));
            return ObjectStore.AllTypes().FirstOrDefault(t => t.Name == name)
                ?? entities.FirstOrDefault(t => t.Name == name)
                ?? entities.FirstOrDefault(t => t.GetCustomAttributes(typeof(CommonTableNameAttribute), false).Cast<CommonTableNameAttribute>()
                    .Any(c => c.SelectTableName != null && c.SelectTableName.Split('.').Last().Trim('[', ']') == name))
                ?? throw new NotSupportedException("No entity named " + name);
        }
    }

    /// <summary>
    /// Object queries: SELECT [TOP n] {path} FROM [Entity] WHERE {path} op value [AND ...] [ORDER BY {path} [DESC]];
    /// values are ? (the arguments in order), {n} (argument n), literals or NULL. The selected path's objects are
    /// the result; a condition on a path under the selected one applies to each selected object. A condition may
    /// stand in parentheses. INNER JOIN [Other] ON {path}={Other} pairs each object with the Other its path reaches;
    /// a condition on {Other.path} applies to that Other.
    /// </summary>
    public static class ObjectQuery
    {
        private static readonly Regex Query = new Regex(
            @"^\s*SELECT\s+(?:TOP\s+(?<top>\d+)\s+)?\{(?<sel>[^}]+)\}\s+FROM\s+\[?(?<from>[\w\u0400-\u04FF]+)\]?" +
            @"(?:\s+INNER\s+JOIN\s+\[?(?<join>[\w\u0400-\u04FF]+)\]?\s+ON\s+\{(?<on>[^}]+)\}\s*=\s*\{(?<onto>[^}]+)\})?\s*(?:WHERE\s+(?<where>.+?))?\s*(?:ORDER\s+BY\s+\{(?<order>[^}]+)\}(?<desc>\s+DESC)?)?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private static readonly Regex Term = new Regex(
            @"^\s*\{(?<path>[^}]+)\}\s*(?<op>=|<>|!=|>=|<=|>|<)\s*(?<val>\?|\{\d+\}|'(?:[^']|'')*'|-?\d+(?:\.\d+)?|NULL)\s*$", RegexOptions.IgnoreCase);

        public static IEnumerable<BaseObject> Load(string oql, PathsCollection paths, params object[] args)
        {
            var m = Query.Match(oql);
            if (!m.Success) throw new NotSupportedException("The in-memory store cannot evaluate this query: " + oql);
            var entity = m.Groups["from"].Value;
            Func<string, string> relative = p => p.StartsWith(entity + ".") ? p.Substring(entity.Length + 1) : p == entity ? "" : p;
            var select = relative(m.Groups["sel"].Value.Trim());
            var join = m.Groups["join"].Success ? m.Groups["join"].Value : null;
            if (join != null && m.Groups["onto"].Value.Trim() != join)
                throw new NotSupportedException("The in-memory store cannot evaluate this query: " + oql);

            var conditions = new List<Func<object, object, object, bool>>();
            var next = 0;
            if (m.Groups["where"].Success)
                foreach (var part in Regex.Split(m.Groups["where"].Value, @"\s+AND\s+", RegexOptions.IgnoreCase))
                {
                    var term = part.Trim();
                    while (term.StartsWith("(") && term.EndsWith(")")) term = term.Substring(1, term.Length - 2).Trim();
                    var t = Term.Match(term);
                    if (!t.Success) throw new NotSupportedException("The in-memory store cannot evaluate this query: " + oql);
                    var full = t.Groups["path"].Value.Trim();
                    var onJoined = join != null && (full == join || full.StartsWith(join + "."));
                    var path = onJoined ? (full == join ? "" : full.Substring(join.Length + 1)) : relative(full);
                    var text = t.Groups["val"].Value;
                    var value = text == "?" ? args[next++] : text.StartsWith("{") ? args[int.Parse(text.Trim('{', '}'))]
                        : text.StartsWith("'") ? text.Substring(1, text.Length - 2).Replace("''", "'")
                        : text.Equals("NULL", StringComparison.OrdinalIgnoreCase) ? null : (object)decimal.Parse(text, CultureInfo.InvariantCulture);
                    var op = t.Groups["op"].Value;
                    conditions.Add((root, item, joined) =>
                    {
                        var values = onJoined ? PathValues.ReadAll(joined, path)
                            : path == select ? new[] { item }
                            : select.Length > 0 && path.StartsWith(select + ".") ? PathValues.ReadAll(item, path.Substring(select.Length + 1))
                            : select.Length == 0 ? PathValues.ReadAll(item, path) : PathValues.ReadAll(root, path);
                        return values.DefaultIfEmpty(null).Any(v => Test(v, op, value));
                    });
                }

            var joinedType = join == null ? null : PathValues.EntityType(join);
            var rows = ObjectStore.All(PathValues.EntityType(entity))
                .SelectMany(root => PathValues.ReadAll(root, select).OfType<BaseObject>().Select(item => new { root, item }))
                .SelectMany(r => (join == null ? new object[] { null } : PathValues.ReadAll(r.root, relative(m.Groups["on"].Value.Trim())).Where(joinedType.IsInstanceOfType))
                    .Select(joined => new { r.root, r.item, joined }))
                .Where(r => conditions.All(c => c(r.root, r.item, r.joined)))
                .Select(r => r.item).Distinct();
            if (m.Groups["order"].Success)
            {
                var order = relative(m.Groups["order"].Value.Trim());
                var key = order.StartsWith(select + ".") ? order.Substring(select.Length + 1) : order;
                Func<BaseObject, object> by = o => PathValues.ReadAll(o, key).FirstOrDefault();
                var comparer = Comparer<object>.Create((a, b) => Criterion.Compare(a, b) ?? (a == null ? (b == null ? 0 : -1) : 1));
                rows = m.Groups["desc"].Success ? rows.OrderByDescending(by, comparer) : rows.OrderBy(by, comparer);
            }
            if (m.Groups["top"].Success) rows = rows.Take(int.Parse(m.Groups["top"].Value));
            return rows.ToList();
        }

        private static bool Test(object v, string op, object value)
        {
            if (value == null) return op == "=" ? v == null : v != null;
            if (op == "=") return Criterion.Same(v, value);
            if (op == "<>" || op == "!=") return !Criterion.Same(v, value);
            var c = Criterion.Compare(v, value);
            if (c == null) return false;
            return op == ">" ? c > 0 : op == "<" ? c < 0 : op == ">=" ? c >= 0 : c <= 0;
        }
    }

    /// <summary>Lookups described by clauses: a column equal to a value, extra condition text, a sort.</summary>
    public static class BaseObjectContainer
    {
        /// <summary>Column = value; the column names an attribute ([Table].Column, Column_ID for a reference).</summary>
        public class EntityParamDescriptor
        {
            public EntityParamDescriptor(string field, object value) : this(null, field, value) { }
            public EntityParamDescriptor(string table, string field, object value) { Table = table; Field = field; Value = value; }
            public string Table { get; }
            public string Field { get; }
            public object Value { get; }

            internal bool Match(object o) => Criterion.Same(ReadColumn(o, Field), Value);
        }

        public class OrderByParamDescriptor
        {
            public OrderByParamDescriptor(string field, SortOrder order) { Field = field; Order = order; }
            public string Field { get; }
            public SortOrder Order { get; }
        }

        public partial class Descriptor
        {
            public EntityParamDescriptor WhereClause { get; set; }
            public string JoinClause { get; set; }
            public string ConditionClause { get; set; }
            public OrderByParamDescriptor OrderByClause { get; set; }

            public T FindValue<T>() where T : BaseObject => FindList<T>().FirstOrDefault();

            public List<T> FindList<T>() where T : BaseObject
            {
                var condition = SqlCondition.Parse(ConditionClause);
                var found = ObjectStore.All(typeof(T)).Cast<T>()
                    .Where(o => (WhereClause == null || WhereClause.Match(o)) && (string.IsNullOrWhiteSpace(JoinClause) ? condition == null || condition.Match(o) : Joined(o, condition)));
                if (OrderByClause != null)
                {
                    var comparer = Comparer<object>.Create((a, b) => Criterion.Compare(a, b) ?? (a == null ? (b == null ? 0 : -1) : 1));
                    found = OrderByClause.Order == SortOrder.Descending
                        ? found.OrderByDescending(o => ReadColumn(o, OrderByClause.Field), comparer)
                        : found.OrderBy(o => ReadColumn(o, OrderByClause.Field), comparer);
                }
                return found.ToList();
            }
        }

        /// <summary>
        /// "[INNER] JOIN Table ON Table.Column = Other.Column": the object has a row of the joined table whose column
        /// equals its own and that meets the condition; the condition names columns with their table (Table.Column).
        /// </summary>
        private static readonly Regex Join = new Regex(
            @"^\s*(?:INNER\s+)?JOIN\s+\[?(?<table>\w+)\]?\s+ON\s+\[?(?<l>\w+)\]?\.\[?(?<lc>\w+)\]?\s*=\s*\[?(?<r>\w+)\]?\.\[?(?<rc>\w+)\]?\s*$", RegexOptions.IgnoreCase);

        private sealed class JoinedRow : BaseObject { }

        public partial class Descriptor
        {
            private bool Joined(BaseObject o, Criterion condition)
            {
                var m = Join.Match(JoinClause);
                if (!m.Success) throw new NotSupportedException("The in-memory store cannot evaluate this join: " + JoinClause);
                var table = m.Groups["table"].Value;
                var joinedIsLeft = string.Equals(m.Groups["l"].Value, table, StringComparison.OrdinalIgnoreCase);
                var joinedColumn = m.Groups[joinedIsLeft ? "lc" : "rc"].Value;
                var ownColumn = m.Groups[joinedIsLeft ? "rc" : "lc"].Value;
                var ownTable = m.Groups[joinedIsLeft ? "r" : "l"].Value;
                return ObjectStore.All(PathValues.EntityType(table))
                    .Where(j => Criterion.Same(ReadColumn(j, joinedColumn), ReadColumn(o, ownColumn)))
                    .Any(j =>
                    {
                        if (condition == null) return true;
                        var row = new JoinedRow();
                        row.SetRaw(table, j);
                        row.SetRaw(ownTable, o);
                        return condition.Match(row);
                    });
            }
        }

        public class ListDescriptor : Descriptor { }

        public static List<T> FindList<T>(ListDescriptor list, PathsCollection returnAttributes = null) where T : BaseObject => list.FindList<T>();

        public static void SaveList(IEnumerable items) { foreach (BaseObject o in items) o.Save(); }

        /// <summary>A column's value: the attribute of that name, or for X_ID / XId the reference X.</summary>
        internal static object ReadColumn(object o, string column)
        {
            var name = column.Replace("[", "").Replace("]", "");
            name = name.Substring(name.LastIndexOf('.') + 1);
            var v = PathReader.Read(o, name);
            if (v != null) return v;
            foreach (var suffix in new[] { "_ID", "_Id", "ID", "Id" })
                if (name.EndsWith(suffix) && name.Length > suffix.Length)
                {
                    v = PathReader.Read(o, name.Substring(0, name.Length - suffix.Length));
                    if (v != null) return v;
                }
            return null;
        }
    }

    /// <summary>The root of the ORM's object classes (what a batch of objects to save holds).</summary>
    [Serializable]
    public abstract class NonPersistent { }

    public partial class BaseObject : NonPersistent { }

        /// <summary>Lookup rows by type and ID, as the store keeps them.</summary>
    public static class ObjectsCache
    {
        public static BaseObject GetObject(Type type, int id) => ObjectStore.Find(type, id);
    }

    /// <summary>The objects a unit of work holds on to.</summary>
    public class ObjectContext
    {
        private readonly List<BaseObject> _attached = new List<BaseObject>();

        public IReadOnlyList<BaseObject> Attached => _attached;
        public void Attach(BaseObject o) { if (o != null && !_attached.Contains(o)) _attached.Add(o); }
        public void Detach(BaseObject o) => _attached.Remove(o);

        /// <summary>Removes the object from the store and from this context.</summary>
        public void Delete(BaseObject o) { o.Delete(); _attached.Remove(o); }

        /// <summary>Saves every attached object.</summary>
        public void SaveChanges() { foreach (var o in _attached.ToList()) o.Save(); }
    }

    public partial class BaseObject
    {
        [NonSerialized] private ObjectContext _context;

        /// <summary>The unit of work this object belongs to (one is made on first use).</summary>
        public ObjectContext ObjectContext => _context ?? (_context = new ObjectContext());
    }
}

namespace ORM.Engine
{
    /// <summary>The stored T whose attribute equals the key.</summary>
    public class ObjectByKeyQueryer<T> where T : BaseObject
    {
        private readonly string _attribute;
        private readonly object _key;

        public ObjectByKeyQueryer(string attribute, object key) { _attribute = attribute; _key = key; }

        public T GetObject() => ObjectStore.All(typeof(T)).Cast<T>().FirstOrDefault(o => Criterion.Same(PathReader.Read(o, _attribute), _key));
    }

    /// <summary>Conditions on paths joined by AND; the nested tables only say which links the paths pass through.</summary>
    [Serializable]
    public class QueryClause
    {
        private readonly List<Criterion> _criteria = new List<Criterion>();

        public List<string> NestedTables { get; } = new List<string>();

        public QueryClause Eq(string path, object value) { _criteria.Add(Criterion.Create(path, value)); return this; }
        public QueryClause In(string path, object[] values) { _criteria.Add(Criterion.Create(path, values, CriterionOperator.In)); return this; }

        public bool Match(object o) => _criteria.All(c => c.Match(o));
    }

    public partial class BaseObject
    {
        /// <summary>How many stored objects of the calling entity's type meet the clause.</summary>
        protected static int GetCount(QueryClause clause) =>
            ObjectStore.All(CallingEntity() ?? throw new InvalidOperationException("No entity on the call stack")).Count(clause.Match);
    }
}

namespace ORM.Engine.DataMapping
{
    public enum ConditionOperators { Equal, NotEqual, Like }

    /// <summary>A condition on one property; Like takes % as any run of characters and _ as one character.</summary>
    public class ComplexCondition
    {
        public ConditionOperators ConditionOperator { get; set; }
        public string PropertyName { get; set; }
        public object Value { get; set; }

        public bool Match(object o)
        {
            var v = PathReader.Read(o, PropertyName);
            switch (ConditionOperator)
            {
                case ConditionOperators.Equal: return Criterion.Same(v, Value);
                case ConditionOperators.NotEqual: return !Criterion.Same(v, Value);
                default:
                    var pattern = "^" + System.Text.RegularExpressions.Regex.Escape(Value?.ToString() ?? "").Replace("%", ".*").Replace("_", ".") + "$";
                    return v != null && System.Text.RegularExpressions.Regex.IsMatch(v.ToString(), pattern, System.Text.RegularExpressions.RegexOptions.Singleline);
            }
        }
    }
}
