// Stands in for the platform's ORM: attribute paths (Path, PropertyPath, PathsCollection, the dynamic This builder)
// and the mapping attributes the entity files carry. Objects are kept whole in the store, so paths only name
// attributes: they build criteria and say what a load would fetch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace ORM.Engine
{
    /// <summary>An attribute path such as "Participant.ID"; children are the paths loaded under it.</summary>
    [Serializable]
    public partial class Path
    {
        public Path(string name) { Name = name; }
        public Path(Type type, string name) : this(name) { OwnerType = type; }
        public Path(string alias, string name) : this(name) { Alias = alias; }
        public Path(string alias, Path path) : this(path.Name) { Alias = alias; OwnerType = path.OwnerType; }

        /// <summary>A path given link by link: new Path("Lot", "Owner", "Name") is Lot.Owner.Name.</summary>
        public Path(string first, string second, params string[] rest) : this(string.Join(".", new[] { first, second }.Concat(rest))) { }

        public string Name { get; }
        public Type OwnerType { get; }
        public string Alias { get; }
        public PathsCollection Children { get; } = new PathsCollection();

        public static implicit operator Path(string name) => new Path(name);
        public static explicit operator string(Path path) => path?.Name;
        public override string ToString() => Name;

        /// <summary>This path with the given paths loaded under it (a child list or a reference).</summary>
        public Path AsChild(PathsCollection children) { Children.AddRange(children); return this; }

        public static Criterion operator ==(Path p, object value) => Criterion.Create(p.Name, value, CriterionOperator.Equal);
        public static Criterion operator !=(Path p, object value) => Criterion.Create(p.Name, value, CriterionOperator.NotEqual);
        public static Criterion operator <(Path p, object value) => Criterion.Create(p.Name, value, CriterionOperator.Less);
        public static Criterion operator >(Path p, object value) => Criterion.Create(p.Name, value, CriterionOperator.Greater);
        public static Criterion operator <=(Path p, object value) => Criterion.Create(p.Name, value, CriterionOperator.LessOrEqual);
        public static Criterion operator >=(Path p, object value) => Criterion.Create(p.Name, value, CriterionOperator.GreaterOrEqual);
        public static PathsCollection operator |(Path a, Path b) => new PathsCollection { a, b };
        public Criterion In(IEnumerable values) => Criterion.Create(Name, values, CriterionOperator.In);
        public override bool Equals(object obj) => obj is Path p && p.Name == Name;
        public override int GetHashCode() => Name.GetHashCode();
    }

    /// <summary>A typed path built link by link: new PropertyPath("Complaint", new PropertyPath("ID", typeof(int))).</summary>
    [Serializable]
    public class PropertyPath : Path
    {
        public PropertyPath(string name) : base(name) { }
        public PropertyPath(string name, Type type) : base(name) { PropertyType = type; }
        public PropertyPath(string name, PropertyPath next) : base(name + "." + next.Name) { PropertyType = next.PropertyType; }
        public Type PropertyType { get; }

        /// <summary>The path one link further: Account.Participant (from an empty root: Participant).</summary>
        protected PropertyPath Sub(string name) => new PropertyPath(Join(name));
        protected T Sub<T>(string name) where T : PropertyPath => (T)Activator.CreateInstance(typeof(T), Join(name));
        private string Join(string name) => string.IsNullOrEmpty(Name) ? name : Name + "." + name;
    }

    /// <summary>The paths to load; BeginGroup/EndGroup put the paths between them under the last one added.</summary>
    [Serializable]
    public partial class PathsCollection : IEnumerable<Path>
    {
        private readonly List<Path> _paths = new List<Path>();
        private readonly Stack<PathsCollection> _groups = new Stack<PathsCollection>();

        public PathsCollection() { }
        public PathsCollection(params Path[] paths) { foreach (var p in paths) Add(p); }
        public PathsCollection(params string[] paths) { foreach (var p in paths) Add(p); }
        public PathsCollection(IEnumerable<Path> paths) { if (paths != null) foreach (var p in paths) Add(p); }

        private PathsCollection Current => _groups.Count == 0 ? this : _groups.Peek();

        public void Add(Path path)
        {
            if (path is null) return;
            var into = Current;
            if (!into._paths.Contains(path)) into._paths.Add(path);
        }

        public void Add(string name) => Add(new Path(name));
        public void AddRange(IEnumerable<Path> paths) { if (paths != null) foreach (var p in paths) Add(p); }

        public void BeginGroup()
        {
            var into = Current;
            if (into._paths.Count == 0) throw new InvalidOperationException("BeginGroup needs a path to put the group under");
            _groups.Push(into._paths[into._paths.Count - 1].Children);
        }

        public void EndGroup()
        {
            if (_groups.Count == 0) throw new InvalidOperationException("EndGroup without BeginGroup");
            _groups.Pop();
        }

        /// <summary>Adds the path with the given paths under it; returns this collection for chaining.</summary>
        public PathsCollection AddPath(Path path, PathsCollection children)
        {
            Add(path);
            _paths.First(p => p.Equals(path)).Children.AddRange(children);
            return this;
        }

        public PathsCollection AddPath(Path path) { Add(path); return this; }

        public int Count => _paths.Count;
        public Path this[int index] => _paths[index];
        public bool Contains(string name) => _paths.Any(p => p.Name == name);

        public static PathsCollection operator |(PathsCollection a, Path b) { var r = new PathsCollection(a); r.Add(b); return r; }
        public static PathsCollection operator |(PathsCollection a, PathsCollection b) { var r = new PathsCollection(a); r.AddRange(b); return r; }
        public static implicit operator PathsCollection(Path p) => new PathsCollection(p);

        public IEnumerator<Path> GetEnumerator() => _paths.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// The entities' This: any member name is a path of that name (This.ID | This.Name), and
    /// This.List.AsChild(...) puts paths under it.
    /// </summary>
    public class PathBuilder : DynamicObject
    {
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            result = new Path(binder.Name);
            return true;
        }
    }

    public partial class BaseObject
    {
        protected static dynamic This => new PathBuilder();

        /// <summary>The same path builder under its other name (it.ID).</summary>
        protected static dynamic it => new PathBuilder();
    }

    // ---- mapping attributes: they describe the table; the in-memory store keeps objects whole and needs none ----

    public enum Behavior { Always, IfEmpty }
    public enum ORMSimpleType { Int, TinyInt, NVarChar, DateTime, Bit, Decimal, Money, VarBinary }
    public enum ORMBool { No, Yes }
    public enum SqlCommonDbType { ffString, ffDateTime, ffIntN, ffInt, ffBit, ffDecimal, ffMoney, ffGuid, ffBinary, ffInt32, ffByte }
    [Flags] public enum ColumnFlags { None = 0, Updateable = 1, Insertable = 2, Autogeneration = 4 }
    public enum IndexType { Default, Reference, Index }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public partial class DBFieldAttribute : Attribute
    {
        public DBFieldAttribute(string name) { Name = name; }
        public string Name { get; }
        public int Size { get; set; }
        public Behavior NotOverride { get; set; }
        public System.Data.DbType ExistingType { get; set; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class DBNameAttribute : Attribute { public DBNameAttribute(params string[] names) { Names = names; } public string[] Names { get; } }
    [AttributeUsage(AttributeTargets.All)] public class DBRefreshAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public class DBIgnoreAttribute : Attribute { public DBIgnoreAttribute(bool ignore = true) { Ignore = ignore; } public bool Ignore { get; } }
    [AttributeUsage(AttributeTargets.All)] public class DBLinkBackAttribute : Attribute { public DBLinkBackAttribute(string field) { Field = field; } public string Field { get; } }
    [AttributeUsage(AttributeTargets.All)] public class DBPKAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public class DBSortAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public class DBEqualAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public partial class ColumnFKAttribute : Attribute { public ColumnFKAttribute(string name) { Name = name; } public string Name { get; } }

    [AttributeUsage(AttributeTargets.All)]
    public class DBForeignKeyAttribute : Attribute
    {
        public DBForeignKeyAttribute(string field, Type type = null) { Field = field; Type = type; }
        public string Field { get; }
        public Type Type { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class TableAttribute : Attribute { public TableAttribute() { } public TableAttribute(string name) { Name = name; } public string Name { get; set; } public string Schema { get; set; } }

    [AttributeUsage(AttributeTargets.All)]
    public partial class ColumnAttribute : Attribute
    {
        public string Name { get; set; }
        public SqlCommonDbType DbType { get; set; }
        public int MaxLength { get; set; }
        public ColumnFlags Flags { get; set; }
    }

    [AttributeUsage(AttributeTargets.All)] public class NameAttribute : Attribute { public NameAttribute(string name) { Name = name; } public string Name { get; } }

    [AttributeUsage(AttributeTargets.All)]
    public class SchemaAttributeAttribute : Attribute
    {
        public SchemaAttributeAttribute(IndexType type, int index) { Type = type; Index = index; }
        public IndexType Type { get; }
        public int Index { get; }
        public bool GenerateIndexOn { get; set; }
    }

    [AttributeUsage(AttributeTargets.All)] public partial class BaseObjectConfigAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public partial class BaseObjectAttributeConfigAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public partial class BaseObjectAttributeReferenceConfigAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public class ORMClassMemberAttribute : Attribute
    {
        public string FieldName { get; set; }
        public int AttributeIndex { get; set; }
        public ORMSimpleType SimpleType { get; set; }
        public ORMBool PrimaryKey { get; set; }
        public Type ObjectType { get; set; }
    }
}
