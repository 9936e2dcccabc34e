// Stands in for the platform's ORM: the further access styles of BaseObject (Attr, HasData, the wrapped
// values of GetOriginalValue, _GetID/_SetID, generated-style path lists, lookup rows by Вернуть, typed
// collections) and the ORM's small helper types that go with them. All of them read and write the one
// attribute dictionary and the in-memory store.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using TELSAVEL.Professional.ORM.Engine.Utils;

namespace ORM.Engine
{
    public partial class BaseObject
    {
        public const int DELETE_STATUS_NOT_APPLICABLE = 0;
        public const int DELETE_STATUS_VALID = 1;
        public const int DELETE_STATUS_MARK = 2;

        /// <summary>Typed read and write by a key object (a path, a field descriptor, ...).</summary>
        public T GetValue<T>(object key) => ConvertValue<T>(GetRaw(KeyOf(key)));
        public void SetValue(object key, object value) => SetRaw(KeyOf(key), value);

                /// <summary>Reads the attribute named by the key (a path, a name, ...).</summary>
        public object Attr(object key) => GetRaw(KeyOf(key));

        /// <summary>Writes the attribute named by the key.</summary>
        public void Attr(object key, object value) => SetRaw(KeyOf(key), value is AttributeValue w ? w.RawValue : value);

        /// <summary>True when the attribute holds a value.</summary>
        public bool HasData(object key) => GetRaw(KeyOf(key)) != null;

        /// <summary>The object's ID as the generated entities keep it.</summary>
        protected int _GetID() => Get<int>("ID");

        protected void _SetID(string id) => SetRaw("ID", int.Parse(id));

        /// <summary>The name attribute that the class's config names (NameFieldName; "Name" by default).</summary>
        private string NameField => GetType().GetCustomAttribute<BaseObjectConfigAttribute>(true)?.NameFieldName ?? "Name";
        protected string _GetName() => Get<string>(NameField);
        protected void _SetName(string name) => SetRaw(NameField, name);

        /// <summary>The full class name of the entity whose code asks (found on the call stack).</summary>
        public static string ClassName => (CallingEntity() ?? throw new InvalidOperationException("No entity on the call stack")).FullName;

                /// <summary>The public attributes of the entity whose code asks (found on the call stack).</summary>
        protected static PathsCollection _PathsSetOfCurrentClass =>
            TypeHelper.GetAllAttributesByType(CallingEntity() ?? throw new InvalidOperationException("No entity on the call stack"));

        /// <summary>The nearest entity type on the call stack.</summary>
        internal static Type CallingEntity() =>
            new System.Diagnostics.StackTrace().GetFrames()?.Select(f => f.GetMethod()?.DeclaringType)
                .FirstOrDefault(t => t != null && typeof(BaseObject).IsAssignableFrom(t) && t.Assembly != typeof(BaseObject).Assembly);

                /// <summary>Every public attribute of the entity type, as paths.</summary>
        protected static PathsCollection _GetAllBaseAttributes(Type type) => TypeHelper.GetAllAttributesByType(type);
        protected static PathsCollection GetAllBaseAttributes(Type type) => TypeHelper.GetAllAttributesByType(type);
        protected static PathsCollection InitCurrentClassPaths(Type type) => TypeHelper.GetAllAttributesByType(type);

        /// <summary>The attributes every stored object has (the stand-in keeps none of its own beyond the ID).</summary>
        public static PathsCollection BaseAttributes => new PathsCollection();

        /// <summary>
        /// The stored row whose attribute equals the value, of the type the caller converts the result to
        /// (TradeModule x = Вернуть("ID", 1)); null when there is none.
        /// </summary>
        protected static dynamic Вернуть(string attribute, object value) => new LookupRow(attribute, value);

        /// <summary>The stored row with the ID, of the type the result is converted to.</summary>
        protected static dynamic LoadObject(int id) => new LookupRow("ID", id);

        /// <summary>The stored row with the ID, of the type the result is cast to.</summary>
        protected static dynamic Get(int id) => new LookupRow("ID", id);

        /// <summary>The stored T whose ID is the key (the key's bytes, little-endian).</summary>
        public static T SearchByID<T>(byte[] key) where T : BaseObject
        {
            long id = 0;
            for (var i = key.Length - 1; i >= 0; i--) id = (id << 8) | key[i];
            return (T)ObjectStore.Find(typeof(T), (int)id);
        }

                /// <summary>Fills the collection from the store: the objects of its type that pass its filter.</summary>
        public static BaseCollection<T> GetCollection<T>(BaseCollection<T> collection, PathsCollection paths = null, object filter = null) where T : BaseObject
        {
            if (filter != null) collection.SetFilter(filter);
            collection.Load();
            return collection;
        }

        /// <summary>Stored objects of T whose attributes equal the table's values (all of them when none are given).</summary>
        public static T[] SearchByAttributes<T>(Hashtable values = null) where T : BaseObject =>
            ObjectStore.All(typeof(T)).Cast<T>().Where(o => values == null || values.Cast<DictionaryEntry>()
                .All(e => Criterion.Same(PathReader.Read(o, (string)e.Key), e.Value))).ToArray();

        /// <summary>True when a stored object answers to the key.</summary>
        public static bool IsInitObject(ObjectID id, PathsCollection paths) => id.Find() != null;

        public static BaseObject Fetch(ObjectID id) => id.Find();

        /// <summary>A transaction over the store; nothing is rolled back in memory.</summary>
        public static TransactionScopeWrapper CreateTransactionScope() => new TransactionScopeWrapper();

        /// <summary>The child list of T ordered by a key.</summary>
        public IEnumerable<T> GetOrderedChildList<T>(Func<T, object> key, bool descending) where T : BaseObject
        {
            var list = GetChildList<T>(typeof(T).Name + "s").Cast<T>();
            return descending ? list.OrderByDescending(key) : list.OrderBy(key);
        }

        public ChildList GetChildList<T>() where T : BaseObject => GetChildList<T>(typeof(T).Name + "s");

        /// <summary>Every attribute the object holds (the dictionary and its public C# properties), by name.</summary>
        public Dictionary<string, object> GetPathAndAttributeByObject()
        {
            var map = new Dictionary<string, object>();
            foreach (var p in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(p => p.DeclaringType != typeof(BaseObject) && p.GetIndexParameters().Length == 0 && p.CanRead))
                map[p.Name] = p.Name;
            foreach (var k in _values.Keys) map[k] = k;
            return map;
        }

        public bool AttributeIsNull(string name) => PathReader.Read(this, name) == null;

        /// <summary>The type of the attribute: its C# property's, else its value's.</summary>
        public Type GetTypeAttribute(string name) =>
            GetType().GetProperty(name)?.PropertyType ?? PathReader.Read(this, name)?.GetType() ?? typeof(object);

        public bool GetAttrValue(string name, out object value)
        {
            value = PathReader.Read(this, name);
            return value != null;
        }

                private object _map;

        /// <summary>
        /// The object map of the map-style entities: an instance of the entity's own map class
        /// (SynkOOC: SynkOOCMap), made on first use and kept with the object.
        /// </summary>
        protected object _objectMap => _map ?? (_map = CreateMap());

        private object CreateMap()
        {
            var mapType = GetType().Assembly.GetType(GetType().FullName + "Map") ?? GetType().Assembly.GetTypes().FirstOrDefault(t => t.Name == GetType().Name + "Map");
            return mapType == null ? null : Activator.CreateInstance(mapType);
        }

        /// <summary>Loads the paths into the object's map; the stored object is held whole, so it is loaded already.</summary>
        protected static void FillMap(BaseObject target, PathsCollection paths, bool reload = false) { }

        /// <summary>Stored objects of this type whose attribute compares with the value.</summary>
        protected ObjectCollection FindObjectsByOneCriterion(PathsCollection paths, object attribute, CriterionOperator op, object value) =>
            new ObjectCollection(ObjectStore.All(GetType()).Where(Criterion.Create(KeyOf(attribute), value, op).Match));

        /// <summary>As FindObjectsByOneCriterion, sorted by the order attributes in turn.</summary>
        protected ObjectCollection FindObjectsByOneCriterionOrdering(PathsCollection paths, object attribute, CriterionOperator op, object value, params object[] orderBy)
        {
            var found = FindObjectsByOneCriterion(paths, attribute, op, value).AsEnumerable();
            var comparer = Comparer<object>.Create((a, b) => Criterion.Compare(a, b) ?? (a == null ? (b == null ? 0 : -1) : 1));
            IOrderedEnumerable<BaseObject> sorted = null;
            foreach (var key in orderBy.Select(KeyOf))
                sorted = sorted == null ? found.OrderBy(o => PathReader.Read(o, key), comparer) : sorted.ThenBy(o => PathReader.Read(o, key), comparer);
            return new ObjectCollection(sorted ?? found);
        }

        /// <summary>The objects of this type that the source reaches through the link ("List_Type": the source's List).</summary>
        protected ObjectCollection FindLinkedFrom(PathsCollection paths, string link, BaseObject source)
        {
            var list = link.Contains("_") ? link.Substring(0, link.LastIndexOf('_')) : link;
            return new ObjectCollection(PathValues.ReadAll(source, list).OfType<BaseObject>().Where(o => GetType().IsInstanceOfType(o)));
        }

                /// <summary>The object is held whole, so it is always loaded.</summary>
        public bool IsLoaded => true;

        /// <summary>Saves the object (the checks and history switches change nothing in memory).</summary>
        public virtual BaseObject Save(bool checkExisting, bool onlySave) { Save(); return this; }

        /// <summary>The save of this object, to be run later (in a batch).</summary>
        public virtual SaveProcess GetSaveProcess(bool checkExisting, bool onlySave) => new SaveProcess(this, checkExisting, onlySave);

                /// <summary>Saves the object (writing the change history changes nothing in memory).</summary>
        public void Save(bool enableRegistratorHistory) => Save();

        /// <summary>The object this one refers to with a T-typed attribute (its owner), or null.</summary>
        public T LoadOwner<T>() where T : BaseObject =>
            _values.Values.OfType<T>().FirstOrDefault()
            ?? GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(p => typeof(T).IsAssignableFrom(p.PropertyType) && p.GetIndexParameters().Length == 0)
                .Select(p => p.GetValue(this) as T).FirstOrDefault(o => o != null);

                /// <summary>The attribute's value, as the file entities name their descriptions.</summary>
        public object GetDescription(object key) => Attr(key);
        public void SetDescription(object key, object value) => Attr(key, value);

        /// <summary>The object's child lists by name ("Owner.list").</summary>
        protected ChildListTable ChildLists => new ChildListTable(this);

                /// <summary>The object is held whole, so its references are always loaded.</summary>
        protected bool FullLoad => true;

        /// <summary>The referenced object under the name.</summary>
        protected object GetManyToOneValue(string name, Type engine) => GetRaw(name);
        protected void SetManyToOneValue(string name, object value) => SetRaw(name, value);

        /// <summary>The store, as the older entities reach it.</summary>
        public OwningEngine Engine => OwningEngine.Instance;

        /// <summary>A new T with the attribute set (not yet saved).</summary>
        public static T CreateObject<T>(string attribute, object value) where T : BaseObject, new()
        {
            var o = new T();
            var p = typeof(T).GetProperty(attribute);
            if (p != null && p.CanWrite) p.SetValue(o, value); else o.SetRaw(attribute, value);
            return o;
        }

        /// <summary>The stored T whose Guid attribute is the given one, or null.</summary>
        public static T ByGuid<T>(object guid) where T : BaseObject => LoadObject<T>("Guid", guid);

        /// <summary>A filter over T made of the criteria.</summary>
        public static Filter CreateFilter<T>(params Criterion[] criteria) where T : BaseObject => new Filter(criteria);

                public object GetObjectValue(string name) => GetRaw(name);
        public DateTime GetDateTimeValue(string name) => Get<DateTime>(name);
        protected void SetObjectValue(object key, object value) => Attr(key, value);
    }

    /// <summary>A pending save of one object.</summary>
    public class SaveProcess
    {
        public SaveProcess(BaseObject target, bool checkExisting, bool onlySave) { Target = target; CheckExisting = checkExisting; OnlySave = onlySave; }
        public BaseObject Target { get; }
        public bool CheckExisting { get; }
        public bool OnlySave { get; }
        public BaseObject Run() => Target.Save(CheckExisting, OnlySave);
    }

        public static class BaseObjectExtensions
    {
        /// <summary>The object itself, loaded (objects are held whole).</summary>
        public static T EnsureIsLoaded<T>(this T o) where T : BaseObject => o;
    }

        /// <summary>Objects found by the map-style searches.</summary>
    [Serializable]
    public class ObjectCollection : List<BaseObject>
    {
        public ObjectCollection() { }
        public ObjectCollection(IEnumerable<BaseObject> objects) : base(objects) { }
    }

        /// <summary>An object's child lists by name; the part after the dot names the list.</summary>
    public class ChildListTable
    {
        private readonly BaseObject _owner;
        public ChildListTable(BaseObject owner) { _owner = owner; }
        public ChildList this[string name] => _owner.GetChildList(name.Substring(name.LastIndexOf('.') + 1));
    }

    /// <summary>Lookup rows by ID, of the type the result is converted to.</summary>
    public static class Initializer
    {
        public static dynamic InitEntity(int id) => new LookupRow("ID", id);
    }

        /// <summary>The store reached through an engine object: objects by type and ID.</summary>
    public class OwningEngine
    {
        public static readonly OwningEngine Instance = new OwningEngine();

        public static T GetObject<T>(int id) where T : BaseObject => (T)ObjectStore.Find(typeof(T), id);
        public BaseObject GetObjectByID(Type type, int id) => ObjectStore.Find(type, id);
        public void DeleteObjectByID(Type type, int id) => ObjectStore.Find(type, id)?.Delete();
    }

        /// <summary>A key of a stored object: its class and one attribute's value.</summary>
    [Serializable]
    public class ObjectID
    {
        public ObjectID(string className, object attribute, object value) { ClassName = className; Attribute = BaseObject.KeyOf(attribute); Value = value; }

        public string ClassName { get; }
        public string Attribute { get; }
        public object Value { get; }

        internal BaseObject Find()
        {
            var name = ClassName.Substring(ClassName.LastIndexOf('.') + 1);
            return ObjectStore.AllTypes().Where(t => t.Name == name)
                .SelectMany(ObjectStore.All).FirstOrDefault(o => Criterion.Same(PathReader.Read(o, Attribute), Value));
        }
    }

    /// <summary>The answer of Вернуть: becomes the stored object of the type it is converted to.</summary>
    public class LookupRow : DynamicObject
    {
        private readonly string _attribute;
        private readonly object _value;

        public LookupRow(string attribute, object value) { _attribute = attribute; _value = value; }

        public override bool TryConvert(ConvertBinder binder, out object result)
        {
            result = ObjectStore.All(binder.Type).FirstOrDefault(o => Criterion.Same(PathReader.Read(o, _attribute), _value));
            return true;
        }
    }

    /// <summary>A list of stored objects of T chosen by a filter; filled by GetCollection.</summary>
    [Serializable]
    public class BaseCollection<T> : List<T> where T : BaseObject
    {
        private object _filter;
        private readonly List<KeyValuePair<string, bool>> _sort = new List<KeyValuePair<string, bool>>();

        public void SetFilter(object filter) { _filter = filter; }

        /// <summary>Sorts the loaded objects by the attribute (ascending unless told otherwise); later calls sort within earlier ones.</summary>
        public void AddSortAttribute(string path, bool ascending) => _sort.Add(new KeyValuePair<string, bool>(path, ascending));

        /// <summary>The element type, as the include/exclude calls name it.</summary>
        public Type ElementTypeId => typeof(T);

        // The store keeps objects whole, so the attributes to load change nothing.
        public void NotIncludeOrExcludeAttribute(bool exclude, Type elementType, string[] attributes) { }
        public void IncludeAttribute(Type elementType, string attribute) { }

        /// <summary>The IDs of the loaded objects, in their order.</summary>
        public int[] GetKeysFromView() => this.Select(o => o.ObjectID).ToArray();

        /// <summary>
        /// The object that holds the path's last attribute on the first loaded object (for "Status.ID" its Status;
        /// for a one-part path the object itself); null when nothing is loaded or a reference on the way is empty.
        /// </summary>
        public dynamic this[string path]
        {
            get
            {
                if (Count == 0) return null;
                var dot = path.LastIndexOf('.');
                return dot < 0 ? (object)this[0] : PathReader.Read(this[0], path.Substring(0, dot));
            }
        }

        internal void Load()
        {
            var found = ObjectStore.All(typeof(T)).Cast<T>().Where(o => FilterMatch.Match(_filter, o));
            var comparer = Comparer<object>.Create((a, b) => Criterion.Compare(a, b) ?? (a == null ? (b == null ? 0 : -1) : 1));
            IOrderedEnumerable<T> sorted = null;
            foreach (var s in _sort)
            {
                var key = s.Key;
                Func<T, object> by = o => PathReader.Read(o, key);
                sorted = sorted == null ? (s.Value ? found.OrderBy(by, comparer) : found.OrderByDescending(by, comparer))
                    : (s.Value ? sorted.ThenBy(by, comparer) : sorted.ThenByDescending(by, comparer));
            }
            var result = (sorted ?? found).ToList();
            Clear();
            AddRange(result);
        }
    }

    /// <summary>Evaluates any of the condition kinds (criterion, filter, condition text) against an object.</summary>
    internal static class FilterMatch
    {
        public static bool Match(object filter, object o)
        {
            switch (filter)
            {
                case null: return true;
                case Criterion c: return c.Match(o);
                case Filter f: return f.Match(o);
                case IFilter i: return i.Match(o);
                case string s: return SqlCondition.Parse(s)?.Match(o) ?? true;
                default: throw new NotSupportedException("Unknown condition kind " + filter.GetType().Name);
            }
        }
    }

    /// <summary>A condition of the newer query style.</summary>
    public interface IFilter
    {
        bool Match(object obj);
    }

    /// <summary>A unit of work over the store; Complete marks it done.</summary>
    public sealed class TransactionScopeWrapper : IDisposable
    {
        public bool Completed { get; private set; }
        public void Complete() { Completed = true; }
        public void Dispose() { }
    }

    // ---- values wrapped by their kind, as GetOriginalValue/SetOriginalValue of the older entities pass them ----

    [Serializable]
    public abstract class AttributeValue
    {
        public abstract object RawValue { get; }

        /// <summary>The wrapper of the kind that fits the property's type.</summary>
        internal static AttributeValue For(Type type, object value)
        {
            var t = Nullable.GetUnderlyingType(type) ?? type;
            if (t == typeof(ChildList)) return new ChildListValue((ChildList)value);
            if (t == typeof(string)) return new StringValue((string)value);
            if (t == typeof(int)) return new Int32Value(value == null ? 0 : Convert.ToInt32(value));
            if (t == typeof(DateTime)) return new DateTimeValue((DateTime?)value);
            if (t == typeof(byte[])) return new ByteArrayValue((byte[])value);
            if (t.IsEnum) return new EnumValue(Enum.ToObject(t, value ?? 0));
            return new ObjectValue(value);
        }
    }

    [Serializable] public class StringValue : AttributeValue { public StringValue(string value) { Value = value; } public string Value { get; set; } public override object RawValue => Value; }
    [Serializable] public class Int32Value : AttributeValue { public Int32Value(int value) { Value = value; } public int Value { get; set; } public override object RawValue => Value; }
    [Serializable]
    public class DateTimeValue : AttributeValue
    {
        public DateTimeValue(DateTime value) { NullableValue = value; }
        public DateTimeValue(DateTime? value) { NullableValue = value; }
        public DateTime? NullableValue { get; set; }
        public DateTime Value { get => NullableValue ?? default(DateTime); set => NullableValue = value; }
        public override object RawValue => NullableValue;
    }
    [Serializable] public class ByteArrayValue : AttributeValue { public ByteArrayValue(byte[] value) { Value = value; } public byte[] Value { get; set; } public override object RawValue => Value; }
    [Serializable] public class EnumValue : AttributeValue { public EnumValue(object value) { Value = value; } public object Value { get; set; } public override object RawValue => Value; }
    [Serializable] public class ObjectValue : AttributeValue { public ObjectValue(object value) { Value = value; } public object Value { get; set; } public override object RawValue => Value; }
    [Serializable] public class ChildListValue : AttributeValue { public ChildListValue(ChildList value) { Value = value; } public ChildList Value { get; set; } public override object RawValue => Value; }
}
