// Stands in for the platform's ORM: BaseObject (one dictionary of attribute values per object behind every
// access style the entities use) and ObjectStore, the in-memory database (objects kept per type and ID, the
// reference rows read in when it first opens: ReferenceRows.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ORM.Engine
{
    [Serializable]
    public partial class BaseObject
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public BaseObject()
        {
            // Get-only ChildList auto-properties are filled from the store like the dictionary ones.
            for (var t = GetType(); t != typeof(BaseObject); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.FieldType == typeof(ChildList) && f.Name.EndsWith(">k__BackingField"))
                    {
                        if (f.GetValue(this) is ChildList declared) declared.Adopt(this);
                        else f.SetValue(this, new ChildList(this, f.Name.Substring(1, f.Name.IndexOf('>') - 1)));
                    }
            Initialize();
        }

        // ---- the attribute dictionary ----

        public bool HasValue(string name) => _values.ContainsKey(name);

        /// <summary>Untyped read: the stored value, a ChildList for a ChildList property, or null.</summary>
        internal object GetRaw(string name)
        {
            if (_values.TryGetValue(name, out var v)) return v;
            var p = GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (p != null && p.PropertyType == typeof(ChildList))
                return _values[name] = new ChildList(this, name);
            // An unset attribute of a value type reads as that type's default, as a fresh row's column would.
            if (p != null && p.PropertyType.IsValueType && Nullable.GetUnderlyingType(p.PropertyType) == null)
                return Activator.CreateInstance(p.PropertyType);
            return null;
        }

        /// <summary>Untyped write; a child list without an owner, kept as an object's attribute, becomes that object's list.</summary>
        internal void SetRaw(string name, object value)
        {
            if (value is ChildList list) list.Adopt(this);
            _values[name] = value;
        }

        internal static T ConvertValue<T>(object v)
        {
            if (v == null) return default(T);
            if (v is T t) return t;
            var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (target.IsEnum) return (T)Enum.ToObject(target, v);
            if (v is BaseObject o && target != typeof(object) && typeof(IConvertible).IsAssignableFrom(target))
                return (T)System.Convert.ChangeType(o.ObjectID, target);
            if (v is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
                return (T)System.Convert.ChangeType(v, target);
            return (T)v;
        }

        public T Get<T>(string name) => ConvertValue<T>(GetRaw(name));
        public void Set(string name, object value) => SetRaw(name, value);
        public T GetValue<T>(string name) => ConvertValue<T>(GetRaw(name));
        public object GetValue(string name) => GetRaw(name);
        public void SetValue(string name, object value) => SetRaw(name, value);
        public object this[string name] { get { return GetRaw(name); } set { SetRaw(name, value); } }
        public object GetAttribute(string name) => GetRaw(name);
        public T GetAttribute<T>(string name) => ConvertValue<T>(GetRaw(name));
        public void SetAttribute(string name, object value) => SetRaw(name, value);
        public T GetObject<T>(string name) => ConvertValue<T>(GetRaw(name));
        public void SetObject(string name, object value) => SetRaw(name, value);
        public object GetReferenceValue(string name) => GetRaw(name);
        public void SetReferenceValue(string name, object value) => SetRaw(name, value);
        public void SetProperty(string name, object value) => SetRaw(name, value);
        public string GetStringProperty(string name) => Get<string>(name);
        public bool GetBoolProperty(string name) => Get<bool>(name);
        public int GetIntProperty(string name) => Get<int>(name);
        public decimal GetDecimalProperty(string name) => Get<decimal>(name);
        public DateTime GetDateTimeProperty(string name) => Get<DateTime>(name);
        public DateTime? GetDateTimeNullableProperty(string name) => Get<DateTime?>(name);
        public decimal? GetDecimalNullableProperty(string name) => Get<decimal?>(name);
        public int? GetIntNullableProperty(string name) => Get<int?>(name);
        protected string _GetAttributeValue_String(string name) => Get<string>(name);
        protected int _GetAttributeValue_Int(string name) => Get<int>(name);
        protected decimal _GetAttributeValue_Decimal(string name) => Get<decimal>(name);
        protected DateTime _GetAttributeValue_DateTime(string name) => Get<DateTime>(name);
        protected T _GetAttributeValue_BaseObject<T>(string name) where T : BaseObject => Get<T>(name);
        protected void _SetAttributeValue(string name, object value) => SetRaw(name, value);
        protected void _SetAttributeReferenceValue(string name, BaseObject value) => SetRaw(name, value);
        protected T GetPropertyValue<T>([CallerMemberName] string name = null) => Get<T>(name);
        protected void SetPropertyValue(object value, [CallerMemberName] string name = null) => SetRaw(name, value);
        protected T GetObjectRef<T>([CallerMemberName] string name = null) where T : BaseObject => Get<T>(name);
        protected void SetObjectRef(BaseObject value, [CallerMemberName] string name = null) => SetRaw(name, value);

        /// <summary>Attribute keys given as paths or other key objects are stored under their name.</summary>
        internal static string KeyOf(object key) => key is global::ORM.Engine.Path p ? p.Name : key is DataServiceObject.NetProperty n ? n.Name : key?.ToString();
        /// <summary>The attribute's value wrapped by its kind (StringValue, Int32Value, ChildListValue, ...).</summary>
        public object GetOriginalValue(object attribute)
        {
            var name = KeyOf(attribute);
            var p = GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var raw = GetRaw(name);
            return AttributeValue.For(p?.PropertyType ?? raw?.GetType() ?? typeof(object), raw);
        }

        public void SetOriginalValue(object attribute, object value) => SetRaw(KeyOf(attribute), value is AttributeValue w ? w.RawValue : value);
        public void SetWithoutControl(object attribute, object value) => SetRaw(KeyOf(attribute), value);

        protected readonly DataServiceObject.PropertyTable __properties = new DataServiceObject.PropertyTable();
        protected object __GetValue(DataServiceObject.NetProperty property) => GetRaw(property.Name);
        protected void __SetValue(DataServiceObject.NetProperty property, object value) => SetRaw(property.Name, value);

        public ChildList GetChildList(string name) => (ChildList)(GetRaw(name) ?? (_values[name] = new ChildList(this, name)));

        /// <summary>A name "Owner.List" names the child's back-reference before the dot.</summary>
        public ChildList GetChildList<T>(string name) where T : BaseObject
        {
            if (!_values.TryGetValue(name, out var v))
            {
                var dot = name.LastIndexOf('.');
                v = _values[name] = dot < 0 ? new ChildList(this, typeof(T), null) : new ChildList(this, typeof(T), name.Substring(0, dot));
            }
            return (ChildList)v;
        }

        // ---- change notification ----

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        protected void OnPropertyChanged([CallerMemberName] string name = null) =>
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));

        /// <summary>Raises PropertyChanged for the named property (the generated setters call it after a change).</summary>
        protected void ApplyPropertyChanged(string name) => OnPropertyChanged(name);

        /// <summary>Tells the listeners that the attribute is about to take the value.</summary>
        protected void RaisePropertyChanging(string name, object value) =>
            PropertyChanging?.Invoke(this, new System.ComponentModel.PropertyChangingEventArgs(name));

        // ---- persistence ----

        protected static DateTime last_update;
        public static PathsCollection AllBaseAttributes => new PathsCollection();
        public static PathsCollection AllAttributes => new PathsCollection();

        /// <summary>The object's ID: the "ID" attribute, else its C# property ID.</summary>
        public int ObjectID
        {
            get
            {
                if (_values.TryGetValue("ID", out var v) && v != null) return System.Convert.ToInt32(v);
                var p = GetType().GetProperty("ID");
                return p != null && p.CanRead ? System.Convert.ToInt32(p.GetValue(this) ?? 0) : 0;
            }
            internal set
            {
                _values["ID"] = value;
                var p = GetType().GetProperty("ID");
                if (p != null && p.CanWrite) p.SetValue(this, System.Convert.ChangeType(value, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType));
            }
        }

        public bool IsNew => !ObjectStore.Contains(this);

        /// <summary>The object is a stored object (it has an ID), not one just made.</summary>
        public bool IsObject => ObjectID != 0;

        /// <summary>
        /// The file name of an object that stands for a file: its own FileName property (as the entity declares
        /// it), else its "FileName" attribute.
        /// </summary>
        public string FileName
        {
            get
            {
                var own = GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                    .FirstOrDefault(p => p.Name == "FileName" && p.DeclaringType != typeof(BaseObject) && p.GetIndexParameters().Length == 0);
                return own != null ? own.GetValue(this) as string : Get<string>("FileName");
            }
        }

        protected virtual void BeforeSave() { }

        /// <summary>
        /// Keeps the object itself in the store (a new one gets the next ID), then the children added to its lists;
        /// the ORM's trace hears of the start and the end or failure (ORM.Engine.Trace).
        /// </summary>
        public virtual void Save()
        {
            Trace.DatabaseActions.OnSaving(this);
            try
            {
                SaveObject();
            }
            catch (Exception e)
            {
                Trace.DatabaseActions.OnSaved(this, e);
                throw;
            }
            Trace.DatabaseActions.OnSaved(this, null);
        }

        private void SaveObject()
        {
            BeforeSave();
            ObjectStore.Put(this);
            foreach (var list in _values.Values.OfType<ChildList>().ToList())
                list.SaveAdded();
            for (var t = GetType(); t != typeof(BaseObject); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.FieldType == typeof(ChildList)) ((ChildList)f.GetValue(this))?.SaveAdded();
            AfterSave();
        }

        /// <summary>Runs after the object and its added children are stored.</summary>
        protected virtual void AfterSave() { }

        public virtual void Delete() { EventsCenter.RunPreActions(this); BeforeDelete(); ObjectStore.Remove(this); AfterDelete(); }

        /// <summary>Runs after the object has left the store.</summary>
        protected virtual void AfterDelete() { }
        
        /// <summary>
        /// Reads the object again from the store: when the store holds another instance under this ID, its values
        /// and fields are copied here; the stored instance itself is already current.
        /// </summary>
        public BaseObject Reload()
        {
            var stored = ObjectStore.Find(GetType(), ObjectID);
            if (stored == null || ReferenceEquals(stored, this)) return this;
            _values.Clear();
            foreach (var kv in stored._values) _values[kv.Key] = kv.Value;
            for (var t = GetType(); t != typeof(BaseObject); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly) f.SetValue(this, f.GetValue(stored));
            return this;
        }

        public static T LoadObject<T>(int id) where T : BaseObject => Trace.DatabaseActions.OnLoaded((T)ObjectStore.Find(typeof(T), id));
        public static BaseObject LoadObject(Type type, int id) => Trace.DatabaseActions.OnLoaded(ObjectStore.Find(type, id));

        /// <summary>The first stored T whose attribute (path) equals the value, or null.</summary>
        public static T LoadObject<T>(string path, object value) where T : BaseObject =>
            ObjectStore.All(typeof(T)).Cast<T>().FirstOrDefault(o => Criterion.Same(PathReader.Read(o, path), value));

        public static T GetPregeneratedObject<T>(int id) where T : BaseObject => LoadObject<T>(id);

        /// <summary>The stored T whose Guid attribute is the given one, or null.</summary>
        public static T SelectOne<T>(Guid guid) where T : BaseObject => LoadObject<T>("Guid", guid);
        public static BaseObject SearchByID(Type type, int id) => ObjectStore.Find(type, id);

        /// <summary>Stored objects of this object's type that meet a criterion (null: all).</summary>
        public BaseObject[] FindObjects(Criterion criterion, params object[] paths) =>
            ObjectStore.All(GetType()).Where(o => criterion == null || criterion.Match(o)).ToArray();

        /// <summary>Stored objects of this object's type that meet a SQL/OQL condition in its simple forms.</summary>
        public BaseObject[] FindObjects(string where, params object[] paths) => FindObjects(SqlCondition.Parse(where), paths);

        public override string ToString() => GetType().Name + "#" + ObjectID;
    }

    /// <summary>The database: objects by type and ID, the objects themselves, so every field persists.</summary>
    public static class ObjectStore
    {
        private static readonly Dictionary<Type, SortedDictionary<int, BaseObject>> _tables = new Dictionary<Type, SortedDictionary<int, BaseObject>>();
        private static readonly Dictionary<Type, int> _lastId = new Dictionary<Type, int>();
        private static readonly object _lock = new object();

        private static Type Root(Type t) { while (t.BaseType != null && t.BaseType != typeof(BaseObject) && t.BaseType != typeof(object)) t = t.BaseType; return t; }

        public static bool Contains(BaseObject o)
        {
            ReferenceRows.EnsureLoaded(o.GetType());
            lock (_lock)
                return _tables.TryGetValue(o.GetType(), out var table) && table.TryGetValue(o.ObjectID, out var s) && ReferenceEquals(s, o);
        }

        public static void Put(BaseObject o)
        {
            ReferenceRows.EnsureLoaded();
            lock (_lock)
            {
                var root = Root(o.GetType());
                _lastId.TryGetValue(root, out var last);
                var id = o.ObjectID;
                if (id == 0) o.ObjectID = id = last + 1;
                _lastId[root] = Math.Max(last, id);
                if (!_tables.TryGetValue(o.GetType(), out var table)) _tables[o.GetType()] = table = new SortedDictionary<int, BaseObject>();
                table[id] = o;
            }
        }

        public static void Remove(BaseObject o)
        {
            lock (_lock)
                if (_tables.TryGetValue(o.GetType(), out var table)) table.Remove(o.ObjectID);
        }

        public static BaseObject Find(Type type, int id) => All(type).FirstOrDefault(o => o.ObjectID == id);

        /// <summary>The stored objects of the type and its subtypes, by ID.</summary>
        public static List<BaseObject> All(Type type)
        {
            ReferenceRows.EnsureLoaded(type);
            lock (_lock)
                return _tables.Where(t => type.IsAssignableFrom(t.Key)).SelectMany(t => t.Value.Values).OrderBy(o => o.ObjectID).ToList();
        }

        /// <summary>The types that have stored objects.</summary>
        public static List<Type> AllTypes() { ReferenceRows.EnsureLoaded(); lock (_lock) return _tables.Keys.ToList(); }

        /// <summary>Empties the store; the reference rows are read again on its next use.</summary>
        public static void Clear() { lock (_lock) { _tables.Clear(); _lastId.Clear(); ReferenceRows.Forget(); } }
    }

    /// <summary>The generated property table of the older entity files (__properties["Name"]).</summary>
    public static class DataServiceObject
    {
        [Serializable]
        public class NetProperty
        {
            public NetProperty(string name) { Name = name; }
            public string Name { get; }
        }

        [Serializable]
        public class PropertyTable
        {
            public NetProperty this[string name] => new NetProperty(name);
        }
    }

    /// <summary>
    /// Reads dotted paths: the attribute dictionary first, then the C# property, then the property mapped to a
    /// column of that name ([DBName(schema, table, column)] or [DBField(column)]), following references.
    /// </summary>
    internal static class PathReader
    {
        private static readonly System.Collections.Concurrent.ConcurrentDictionary<Tuple<Type, string>, PropertyInfo> _columns =
            new System.Collections.Concurrent.ConcurrentDictionary<Tuple<Type, string>, PropertyInfo>();

        private static PropertyInfo Column(Type type, string column) => _columns.GetOrAdd(Tuple.Create(type, column), k =>
            k.Item1.GetProperties(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(p => p.GetCustomAttributes(typeof(DBNameAttribute), true)
                .Cast<DBNameAttribute>().Any(a => a.Names.Length > 2 && string.Equals(a.Names[a.Names.Length - 1], k.Item2, StringComparison.OrdinalIgnoreCase))
                || string.Equals(p.GetCustomAttribute<DBFieldAttribute>()?.Name, k.Item2, StringComparison.OrdinalIgnoreCase)));

        public static object Read(object target, string path)
        {
            foreach (var part in path.Split('.'))
            {
                if (target == null) return null;
                var name = part.Trim().Trim('[', ']');
                if (target is BaseObject bo && bo.HasValue(name)) { target = bo.GetRaw(name); continue; }
                var p = target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) ?? Column(target.GetType(), name);
                if (p != null) { target = p.GetValue(target); continue; }
                if (target is BaseObject b2) { target = b2.GetRaw(name); continue; }
                return null;
            }
            return target;
        }
    }
}
