// Stands in for the platform's ORM: the further mapping attributes of the entity files (the generated-style
// config attributes, the object-XML attributes, table names) and PathAttribute, the index-ordered attribute
// paths of the older entities. They describe tables; the in-memory store keeps objects whole, so beyond
// naming paths they carry their settings only.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace ORM.Engine
{
    public enum AccessType { None, Read, Full }
    public enum SourceObject { TableName, ClassName }
    public enum FillingStrategyType { NothingFilling, FullFilling }

    public partial class BaseObjectConfigAttribute
    {
        public string ClassName { get; set; }
        public string TableName { get; set; }
        public string IDFieldName { get; set; }
        public string MainPathName { get; set; }
        public int DeleteStatus { get; set; }
        public string NameFieldName { get; set; }
        public FillingStrategyType FillingStrategy { get; set; }
    }

    public partial class BaseObjectAttributeConfigAttribute
    {
        public string DBColumnName { get; set; }
        public AccessType AllowAccess { get; set; }
    }

    public partial class BaseObjectAttributeReferenceConfigAttribute
    {
        public Type RelatedDataType { get; set; }
        public string RelatedPathName { get; set; }
        public string DBColumnName { get; set; }
        public AccessType AllowAccess { get; set; }
    }

    public partial class ColumnAttribute
    {
        public bool IsOutput { get; set; }
        public bool IsPrimaryKey { get; set; }
        public bool IsIdentity { get; set; }

        /// <summary>The column holds a reference: the entity type, this table's key column and the entity's key.</summary>
        public bool IsAssociation { get; set; }
        public Type Entity { get; set; }
        public string SourceKey { get; set; }
        public string EntityKey { get; set; }
    }

    /// <summary>The tables an entity is read from and written to.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class CommonTableNameAttribute : Attribute
    {
        public string InsertTableName { get; set; }
        public string SelectTableName { get; set; }
        public string UpdateTableName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class BaseObjectTypeAttribute : Attribute
    {
        public BaseObjectTypeAttribute(bool insertable, bool updateable) { Insertable = insertable; Updateable = updateable; }
        public bool Insertable { get; }
        public bool Updateable { get; }
    }

    /// <summary>A column of a listing: its name, caption, CLR type name and attribute path.</summary>
    public class ColumnDescriptionAttribute : Attribute
    {
        public ColumnDescriptionAttribute(string name, string caption, string typeName, string path = null)
        {
            Name = name; Caption = caption; TypeName = typeName; Path = path;
        }

        public string Name { get; }
        public string Caption { get; }
        public string TypeName { get; }
        public string Path { get; }
    }

    /// <summary>A path of the attribute-list classes (XAttributesList.Name).</summary>
    [Serializable]
    public class PathCharacteristic : PropertyPath
    {
        public PathCharacteristic(string name) : base(name) { }
        public PathCharacteristic(string name, Type type) : base(name, type) { }
    }

    /// <summary>
    /// An attribute path of the older entities, declared as a static field in the order of the
    /// ORMClassMember attributes' AttributeIndex; it takes the FieldName of the member with its index.
    /// A reference (DataType.Object) carries the paths loaded under it.
    /// </summary>
    [Serializable]
    public class PathAttribute : PropertyPath
    {
        private static readonly Dictionary<Type, int> _declared = new Dictionary<Type, int>();

        /// <summary>The value kind is the entities' own DataType row (DataType.Int, DataType.Object, ...).</summary>
        public PathAttribute(object dataType) : this(dataType, null) { }

        public PathAttribute(object dataType, PathsCollection children) : base(NameInDeclaringType())
        {
            DataType = dataType;
            if (children != null) Children.AddRange(children);
        }

        public object DataType { get; }

        /// <summary>The static field initializers run in the declaring type's type constructor, which is the caller.</summary>
        private static string NameInDeclaringType()
        {
            var owner = new StackTrace().GetFrames()?.Select(f => f.GetMethod()).FirstOrDefault(m => m != null && m.Name == ".cctor")?.DeclaringType;
            if (owner == null) return null;
            int index;
            lock (_declared) { _declared.TryGetValue(owner, out index); _declared[owner] = index + 1; }
            return owner.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Select(p => new { p.Name, Member = p.GetCustomAttribute<ORMClassMemberAttribute>() })
                .Where(p => p.Member != null && p.Member.AttributeIndex == index)
                .Select(p => p.Member.FieldName ?? p.Name).FirstOrDefault();
        }
    }

    public partial class Path
    {
        /// <summary>Display settings of a mapped property.</summary>
        [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
        public class FuncAttribute : Attribute
        {
            public string DisplayName { get; set; }
        }
    }
}

namespace ORM.Engine.Attributes
{
    /// <summary>The entity is read from and written to object XML.</summary>
    [AttributeUsage(AttributeTargets.Class)] public class ObjectXmlSerializerAttribute : Attribute { }

    /// <summary>The key attribute of the entity.</summary>
    [AttributeUsage(AttributeTargets.Property)] public class KeyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public class IdDBAttribute : Attribute
    {
        public string Name { get; set; }
        public string SequenceName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)] public class RequiredAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public class SizeAttribute : Attribute { public SizeAttribute(int size) { Size = size; } public int Size { get; } }

    [AttributeUsage(AttributeTargets.Property)]
    public class DataTypeAttribute : Attribute { public DataTypeAttribute(System.Data.DbType type) { Type = type; } public System.Data.DbType Type { get; } }

    /// <summary>A reference to another object, kept in the column that the source names.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ReferenceInObject2Attribute : Attribute
    {
        public ReferenceInObject2Attribute(ORM.Engine.SourceObject source) { Source = source; }
        public ORM.Engine.SourceObject Source { get; }
    }
}

namespace ORM.Engine
{
    public partial class BaseObject
    {
        /// <summary>
        /// The path type as the entities name it (inside an entity, Path is this one, so it does not clash with
        /// System.IO.Path); Path.ID is the ID path, and Path.X the paths of the entity X that are built by name.
        /// </summary>
        [Serializable]
        public class Path : global::ORM.Engine.Path
        {
            public Path(string name) : base(name) { }
            public Path(Type type, string name) : base(type, name) { }
            public Path(string alias, string name) : base(alias, name) { }
            public Path(string alias, global::ORM.Engine.Path path) : base(alias, path) { }

            public static readonly global::ORM.Engine.Path ID = new global::ORM.Engine.Path("ID");

            /// <summary>Paths of OosUnfairSupplierInfo by attribute name (Path.OosUnfairSupplierInfo.State.Fields("ID")).</summary>
            public static dynamic OosUnfairSupplierInfo => new PathBuilder();
            public static dynamic OosUnfairSupplierInfoState => new PathBuilder();

            /// <summary>A path of the given attribute name.</summary>
            public static global::ORM.Engine.Path Create(string name) => new global::ORM.Engine.Path(name);

            // Inside an entity the file-path helpers are reached by the same name; they are System.IO.Path's.
            public static string GetExtension(string path) => System.IO.Path.GetExtension(path);
            public static string GetFileNameWithoutExtension(string path) => System.IO.Path.GetFileNameWithoutExtension(path);
            public static string Combine(params string[] paths) => System.IO.Path.Combine(paths);
            public static char[] GetInvalidFileNameChars() => System.IO.Path.GetInvalidFileNameChars();
            public static char[] GetInvalidPathChars() => System.IO.Path.GetInvalidPathChars();
            public static string GetRandomFileName() => System.IO.Path.GetRandomFileName();
            public static string GetTempPath() => System.IO.Path.GetTempPath();
        }
    }

    public partial class Path
    {
        /// <summary>The path equals the value (or one of the values); with equal false, it does not.</summary>
        public Criterion Equal(object value, bool equal = true) =>
            value is System.Collections.IEnumerable && !(value is string)
                ? Criterion.Create(Name, value, equal ? CriterionOperator.In : CriterionOperator.NotIn)
                : Criterion.Create(Name, value, equal ? CriterionOperator.Equal : CriterionOperator.NotEqual);

                public Criterion EqualTo(object value) => Criterion.Create(Name, value, CriterionOperator.Equal);

                /// <summary>The attribute under this reference (State.Fields("ID"): State.ID).</summary>
        public Path Fields(string name) => new Path(Name + "." + name);

        /// <summary>Computes the values of a computed path.</summary>
        public Func<BaseObject, IEnumerable<object>> Getter { get; set; }

        /// <summary>The value the path reads on the object (following references), or the computed values.</summary>
        public object GetValue(object target) => Getter != null ? Getter(target as BaseObject) : PathReader.Read(target, Name);

        /// <summary>As a keyed entry of a collection: the name and the path itself.</summary>
        public string Key => Name;
        public Path Value => this;
    }
}
