// Stands in for the platform's ORM: fetchers (a fluent query over the stored objects of one type or over an
// object's child list: by ID, by constant ID, conditions on paths, order, one or all results) and path
// expressions (a comparison waiting for its path).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace ORM.Engine
{
    /// <summary>
    /// A comparison of a path's value with a value (the path given here or by Where), or a list of values
    /// (ToPathExpression) that In/NotIn take.
    /// </summary>
    [Serializable]
    public class PathExpression : IEnumerable
    {
        private readonly Func<object, bool> _test;
        private readonly List<object> _values;

        private PathExpression(Path path, Func<object, bool> test, string text) { Path = path; _test = test; Text = text; }

        /// <summary>A list of values.</summary>
        public PathExpression(IEnumerable values) { _values = values.Cast<object>().ToList(); Text = "(" + string.Join(", ", _values) + ")"; }

        public Path Path { get; }
        public string Text { get; }
        public override string ToString() => (Path?.Name ?? "?") + " " + Text;

        public static PathExpression NotEq(object value) => Ne(null, value);
        public static PathExpression Eq(Path path, object value) => new PathExpression(path, v => Criterion.Same(v, value), "= " + value);
        public static PathExpression Ne(Path path, object value) => new PathExpression(path, v => !Criterion.Same(v, value), "<> " + value);
        public static PathExpression In(Path path, IEnumerable values) { var l = values.Cast<object>().ToList(); return new PathExpression(path, v => l.Any(x => Criterion.Same(v, x)), "IN (...)"); }
        public static PathExpression NotIn(Path path, IEnumerable values) { var l = values.Cast<object>().ToList(); return new PathExpression(path, v => !l.Any(x => Criterion.Same(v, x)), "NOT IN (...)"); }

        /// <summary>True when the object's value at the path (this one's, or the given one) passes; a value list holds for any object.</summary>
        public bool Match(object obj, Path path = null) => _test == null || _test(PathReader.Read(obj, (path ?? Path).Name));

        public IEnumerator GetEnumerator() => (_values ?? new List<object>()).GetEnumerator();
    }

    public static class PathExpressionExtensions
    {
        /// <summary>The values as a value-list expression.</summary>
        public static PathExpression ToPathExpression(this IEnumerable values) => new PathExpression(values);
    }

    /// <summary>Path expressions that all must hold; Or and New combine lists.</summary>
    [Serializable]
    public class ExpressionsList : List<PathExpression>
    {
        private readonly Func<object, bool> _combined;

        public ExpressionsList() { }

        /// <summary>A list built on one expression (a value list is kept as Expression).</summary>
        public ExpressionsList(PathExpression expression) { Expression = expression; Add(expression); }

        private ExpressionsList(Func<object, bool> combined) { _combined = combined; }

        public PathExpression Expression { get; }

        public bool Match(object o) => _combined != null ? _combined(o) : this.All(e => e.Match(o));

        /// <summary>This list or any of the others.</summary>
        public ExpressionsList Or(params ExpressionsList[] others) => new ExpressionsList(o => Match(o) || others.Any(x => x.Match(o)));

        /// <summary>A list of the given lists and expressions, all of which must hold.</summary>
        public static ExpressionsList New(params object[] parts) => new ExpressionsList(o => parts.All(p =>
            p is ExpressionsList l ? l.Match(o) : p is PathExpression e ? e.Match(o) : throw new NotSupportedException("Not an expression: " + p)));
    }

    /// <summary>
    /// A fluent query over stored objects. Conditions: ByID/ByIDArch (the ID), ByConstIdArch (the ConstId
    /// attribute, the fixed code of a lookup row), Select(path, value) and Where(path, expression); Select(path)
    /// and Add(path) only name what to load (objects are held whole). Without a known type the result takes
    /// the type it is converted to.
    /// </summary>
    public partial class Fetcher
    {
        private readonly Type _type;
        private readonly IEnumerable<BaseObject> _source;
        private readonly List<Func<object, bool>> _conditions = new List<Func<object, bool>>();
        private readonly List<KeyValuePair<string, bool>> _order = new List<KeyValuePair<string, bool>>();

        public Fetcher(Type type, IEnumerable<BaseObject> source = null) { _type = type; _source = source; }

        private Fetcher Where(Func<object, bool> condition) { _conditions.Add(condition); return this; }

        public Fetcher ByID(object id) => Where(o => Criterion.Same(((BaseObject)o).ObjectID, id is BaseObject b ? b.ObjectID : id));
        public Fetcher ByIDArch(object id) => ByID(id);
        public Fetcher ByIdArch(object id) => ByID(id);
        public Fetcher WhereByIdArch(object id) => ByID(id);
        public Fetcher ByConstIdArch(object constId) => Where(o => Criterion.Same(PathReader.Read(o, "ConstId"), constId));
        public Fetcher Select(Path path) => this;
        public Fetcher Add(Path path) => this;
        public Fetcher Select(Path path, object value) => Where(o => Criterion.Same(PathReader.Read(o, path.Name), value));
        public Fetcher Where(Path path, PathExpression expression) => Where(o => expression.Match(o, path));
        public Fetcher OrderBy(Path path) { _order.Add(new KeyValuePair<string, bool>(path.Name, true)); return this; }
        public Fetcher OrderByDesc(Path path) { _order.Add(new KeyValuePair<string, bool>(path.Name, false)); return this; }

        /// <summary>The objects of the type (or the given ones) that pass, in order.</summary>
        public List<BaseObject> Fetch(Type type = null)
        {
            var t = type ?? _type ?? throw new InvalidOperationException("The fetcher has no entity type");
            var found = (_source ?? ObjectStore.All(t)).Where(o => t.IsInstanceOfType(o) && _conditions.All(c => c(o)));
            var comparer = Comparer<object>.Create((a, b) => Criterion.Compare(a, b) ?? (a == null ? (b == null ? 0 : -1) : 1));
            IOrderedEnumerable<BaseObject> sorted = null;
            foreach (var s in _order)
            {
                var key = s.Key;
                Func<BaseObject, object> by = o => PathReader.Read(o, key);
                sorted = sorted == null ? (s.Value ? found.OrderBy(by, comparer) : found.OrderByDescending(by, comparer))
                    : (s.Value ? sorted.ThenBy(by, comparer) : sorted.ThenByDescending(by, comparer));
            }
            return (sorted ?? found).ToList();
        }

        /// <summary>The first object that passes (null if none); without a known type, of the type it is converted to.</summary>
        public dynamic FetchOne() => _type == null ? (object)new PendingOne(this) : Fetch().FirstOrDefault();

        public T FetchOne<T>() where T : BaseObject => (T)Fetch(_type ?? typeof(T)).FirstOrDefault(o => o is T);

        private class PendingOne : DynamicObject
        {
            private readonly Fetcher _fetcher;
            public PendingOne(Fetcher fetcher) { _fetcher = fetcher; }

            public override bool TryConvert(ConvertBinder binder, out object result)
            {
                result = _fetcher.Fetch(binder.Type).FirstOrDefault();
                return true;
            }
        }
    }

    public partial class BaseObject
    {
        /// <summary>A fetcher over the stored objects; the type is the one its result is converted to.</summary>
        public static Fetcher Fetcher => new Fetcher(null);
    }

    public partial class ChildList
    {
        /// <summary>A fetcher over this list's children.</summary>
        public Fetcher Fetcher => new Fetcher(ChildType ?? typeof(BaseObject), this);

        public Fetcher QueryFacade => Fetcher;
    }
}
