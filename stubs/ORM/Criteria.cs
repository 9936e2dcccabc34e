// Stands in for the platform's ORM: criteria and filters evaluated in memory over the stored objects, and the
// simple forms of SQL/OQL condition text (path or column compared with a literal or parameter, AND, IN, IS NULL).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace ORM.Engine
{
    public enum CriterionOperator { Equal, NotEqual, Less, LessOrEqual, Greater, GreaterOrEqual, In, NotIn, IsNull, IsNotNull }

    /// <summary>The comparison of a filter rule (the same kinds as a criterion's).</summary>
    public enum FilterRuleType { Equal = CriterionOperator.Equal, NotEqual = CriterionOperator.NotEqual, Less = CriterionOperator.Less, LessEqual = CriterionOperator.LessOrEqual, Greater = CriterionOperator.Greater, GreaterEqual = CriterionOperator.GreaterOrEqual }

    /// <summary>What to fetch: objects of a type that pass a filter.</summary>
    [Serializable]
    public class Criteria
    {
        public Criteria(Type type, Filter filter) { ObjectType = type; ObjectFilter = filter ?? new Filter(); }
        public Type ObjectType { get; }
        public Filter ObjectFilter { get; }
    }

    /// <summary>Fetches by criteria from the store.</summary>
    public static class ORManager
    {
        public static List<BaseObject> GetObjectCollection(Criteria criteria) =>
            ObjectStore.All(criteria.ObjectType).Where(criteria.ObjectFilter.Match).ToList();
    }

    /// <summary>A condition on an attribute path; Add and &amp; join with AND, | with OR, ! negates.</summary>
    [Serializable]
    public class Criterion
    {
        private readonly Func<object, bool> _test;
        private readonly List<Criterion> _and = new List<Criterion>();

        internal Criterion(Func<object, bool> test, string text) { _test = test; Text = text; }

        public string Text { get; private set; }
        public override string ToString() => Text;

        public static Criterion Create(string path, object value) => Create(path, value, CriterionOperator.Equal);

        public static Criterion Create(string path, object value, CriterionOperator op)
        {
            var text = path + " " + op + " " + Show(value);
            switch (op)
            {
                case CriterionOperator.Equal: return new Criterion(o => Same(PathReader.Read(o, path), value), text);
                case CriterionOperator.NotEqual: return new Criterion(o => !Same(PathReader.Read(o, path), value), text);
                case CriterionOperator.In: return new Criterion(o => Values(value).Any(v => Same(PathReader.Read(o, path), v)), text);
                case CriterionOperator.NotIn: return new Criterion(o => !Values(value).Any(v => Same(PathReader.Read(o, path), v)), text);
                case CriterionOperator.IsNull: return new Criterion(o => PathReader.Read(o, path) == null, text);
                case CriterionOperator.IsNotNull: return new Criterion(o => PathReader.Read(o, path) != null, text);
                default:
                    return new Criterion(o =>
                    {
                        var c = Compare(PathReader.Read(o, path), value);
                        if (c == null) return false;
                        switch (op)
                        {
                            case CriterionOperator.Less: return c < 0;
                            case CriterionOperator.LessOrEqual: return c <= 0;
                            case CriterionOperator.Greater: return c > 0;
                            default: return c >= 0;
                        }
                    }, text);
            }
        }

        public static Criterion Equal(string path, object value) => Create(path, value, CriterionOperator.Equal);
        public static Criterion NotEqual(string path, object value) => Create(path, value, CriterionOperator.NotEqual);
        public static Criterion In(string path, IEnumerable values) => Create(path, values, CriterionOperator.In);
        public static Criterion IsNull(string path) => Create(path, null, CriterionOperator.IsNull);
        public static Criterion IsNotNull(string path) => Create(path, null, CriterionOperator.IsNotNull);

        /// <summary>Adds a condition that must hold too (AND).</summary>
        public Criterion Add(Criterion other) { if (other != null) { _and.Add(other); Text += " AND " + other.Text; } return this; }

        public bool Match(object obj) => _test(obj) && _and.All(c => c.Match(obj));

        public static Criterion operator &(Criterion a, Criterion b) => new Criterion(o => a.Match(o) && b.Match(o), "(" + a + " AND " + b + ")");
        public static Criterion operator |(Criterion a, Criterion b) => new Criterion(o => a.Match(o) || b.Match(o), "(" + a + " OR " + b + ")");
        public static Criterion operator !(Criterion a) => new Criterion(o => !a.Match(o), "NOT " + a);

        private static string Show(object v) => v is string s ? "'" + s + "'" : v is IEnumerable e && !(v is string) ? "(" + string.Join(", ", e.Cast<object>()) + ")" : v?.ToString() ?? "NULL";

        private static IEnumerable<object> Values(object value) => value is IEnumerable e && !(value is string) ? e.Cast<object>() : new[] { value };

        /// <summary>Equality as the database sees it: objects by type and ID, an object equals its ID, numbers by value.</summary>
        internal static bool Same(object a, object b)
        {
            if (a is BaseObject oa && b is BaseObject ob) return ReferenceEquals(oa, ob) || oa.GetType() == ob.GetType() && oa.ObjectID == ob.ObjectID && oa.ObjectID != 0;
            if (a is BaseObject x) a = x.ObjectID;
            if (b is BaseObject y) b = y.ObjectID;
            if (a == null || b == null) return a == null && b == null;
            return Compare(a, b) == 0;
        }

        internal static int? Compare(object a, object b)
        {
            if (a is BaseObject x) a = x.ObjectID;
            if (b is BaseObject y) b = y.ObjectID;
            if (a == null || b == null) return null;
            if (a is Enum) a = Convert.ToInt64(a);
            if (b is Enum) b = Convert.ToInt64(b);
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            if (a is DateTime da && b is DateTime db) return da.CompareTo(db);
            if ((a is Guid || b is Guid) && Guid.TryParse(a.ToString(), out var ga) && Guid.TryParse(b.ToString(), out var gb)) return ga.CompareTo(gb);
            if (a is bool ba && (b is bool || IsNumber(b))) return ba.CompareTo(b is bool bb ? bb : Convert.ToDecimal(b) != 0);
            if (IsNumber(a) && b is string sb && decimal.TryParse(sb, NumberStyles.Any, CultureInfo.InvariantCulture, out var nb)) return Convert.ToDecimal(a).CompareTo(nb);
            if (IsNumber(b) && a is string sa && decimal.TryParse(sa, NumberStyles.Any, CultureInfo.InvariantCulture, out var na)) return na.CompareTo(Convert.ToDecimal(b));
            return string.CompareOrdinal(a.ToString(), b.ToString());
        }

        private static bool IsNumber(object v) => v is int || v is long || v is short || v is byte || v is decimal || v is double || v is float || v is uint || v is ulong || v is sbyte || v is ushort;
    }

    /// <summary>Criteria that all must hold.</summary>
    [Serializable]
    public partial class Filter : IFilter
    {
        private readonly List<Criterion> _criteria = new List<Criterion>();

        public Filter(params Criterion[] criteria) { foreach (var c in criteria) AddCriterion(c); }
        public Filter(string path, object value) { AddCriterion(Criterion.Create(path, value)); }

        public Filter AddCriterion(Criterion criterion) { if (criterion != null) _criteria.Add(criterion); return this; }
        public Filter And(Criterion criterion) => AddCriterion(criterion);
        public Filter And(string path, object value) => AddCriterion(Criterion.Create(path, value));
        public IEnumerable<Criterion> Criteria => _criteria;

        /// <summary>Adds the condition "field rule value".</summary>
        public Filter And(object field, FilterRuleType rule, object value) =>
            AddCriterion(Criterion.Create(BaseObject.KeyOf(field), value, (CriterionOperator)rule));

        /// <summary>Adds every condition of another filter.</summary>
        public void AddRange(IFilter other)
        {
            if (other is Filter f) foreach (var c in f._criteria.ToList()) AddCriterion(c);
            else if (other != null) AddCriterion(new Criterion(other.Match, other.ToString()));
        }

        public bool Match(object obj) => _criteria.All(c => c.Match(obj));

        /// <summary>The condition as text: the criteria joined by AND.</summary>
        public override string ToString() => string.Join(" AND ", _criteria.Select(c => c.Text));

        /// <summary>The stored objects of the type that pass the filter.</summary>
        public List<T> Fetch<T>() where T : BaseObject => ObjectStore.All(typeof(T)).Where(Match).Cast<T>().ToList();
    }

    /// <summary>Condition text in the simple forms; anything else throws NotSupportedException naming the text.</summary>
    public static class SqlCondition
    {
        private static readonly Regex Term = new Regex(
            @"^\s*\[?(?<path>[A-Za-z_\u0400-\u04FF][\w\u0400-\u04FF\]\[.]*?)\]?\s*(?:(?<op>=|<>|!=|<=|>=|<|>)\s*(?<val>'(?:[^']|'')*'|N'(?:[^']|'')*'|-?\d+(?:\.\d+)?|@\w+|NULL|TRUE|FALSE)|\s+(?<in>NOT\s+IN|IN)\s*\((?<list>[^()]*)\)|\s+IS\s+(?<not>NOT\s+)?NULL)\s*$",
            RegexOptions.IgnoreCase);

        public static Criterion Parse(string where, IDictionary<string, object> parameters = null)
        {
            if (string.IsNullOrWhiteSpace(where)) return null;
            Criterion result = null;
            foreach (var part in Regex.Split(where.Trim(), @"\s+AND\s+", RegexOptions.IgnoreCase))
            {
                var m = Term.Match(part);
                if (!m.Success) throw new NotSupportedException("The in-memory store cannot evaluate this condition: " + where);
                var column = m.Groups["path"].Value.Replace("[", "").Replace("]", "");
                var c = Column(column, path => Condition(m, path, parameters, where));
                result = result == null ? c : result & c;
            }
            return result;
        }

        /// <summary>
        /// A column [XID] of an entity that has no attribute XID but the reference X is that reference's ID (the
        /// reference compares by its ID); any other column or path is read as it is named.
        /// </summary>
        private static Criterion Column(string column, Func<string, Criterion> term)
        {
            var named = term(column);
            if (column.Length <= 2 || column.Contains(".") || !column.EndsWith("ID", StringComparison.OrdinalIgnoreCase)) return named;
            var reference = column.Substring(0, column.Length - 2);
            var byReference = term(reference);
            return new Criterion(o => (PathReader.Read(o, column) == null && o.GetType().GetProperties()
                .Any(p => p.Name == reference && typeof(BaseObject).IsAssignableFrom(p.PropertyType)) ? byReference : named).Match(o), named.Text);
        }

        private static Criterion Condition(Match m, string path, IDictionary<string, object> parameters, string where)
        {
            Criterion c;
            if (m.Groups["in"].Success)
            {
                var values = Regex.Matches(m.Groups["list"].Value, @"'(?:[^']|'')*'|-?\d+(?:\.\d+)?|@\w+").Cast<Match>().Select(v => Literal(v.Value, parameters, where)).ToList();
                c = Criterion.Create(path, values, m.Groups["in"].Value.StartsWith("NOT", StringComparison.OrdinalIgnoreCase) ? CriterionOperator.NotIn : CriterionOperator.In);
            }
            else if (!m.Groups["op"].Success)
                c = Criterion.Create(path, null, m.Groups["not"].Success ? CriterionOperator.IsNotNull : CriterionOperator.IsNull);
            else
            {
                var value = Literal(m.Groups["val"].Value, parameters, where);
                var op = m.Groups["op"].Value;
                c = Criterion.Create(path, value,
                    op == "=" ? (value == null ? CriterionOperator.IsNull : CriterionOperator.Equal) :
                    op == "<>" || op == "!=" ? (value == null ? CriterionOperator.IsNotNull : CriterionOperator.NotEqual) :
                    op == "<" ? CriterionOperator.Less : op == "<=" ? CriterionOperator.LessOrEqual :
                    op == ">" ? CriterionOperator.Greater : CriterionOperator.GreaterOrEqual);
            }
            return c;
        }

        private static object Literal(string text, IDictionary<string, object> parameters, string where)
        {
            if (text.StartsWith("@"))
            {
                if (parameters == null || !parameters.TryGetValue(text, out var p) && !parameters.TryGetValue(text.Substring(1), out p))
                    throw new NotSupportedException("No value for parameter " + text + " in: " + where);
                return p;
            }
            if (text.StartsWith("N'")) text = text.Substring(1);
            if (text.StartsWith("'")) return text.Substring(1, text.Length - 2).Replace("''", "'");
            if (text.Equals("NULL", StringComparison.OrdinalIgnoreCase)) return null;
            if (text.Equals("TRUE", StringComparison.OrdinalIgnoreCase)) return true;
            if (text.Equals("FALSE", StringComparison.OrdinalIgnoreCase)) return false;
            return decimal.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
