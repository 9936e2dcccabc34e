// Stands in for the platform's ORM: ChildList (an object's list of child objects, filled from the store by
// the children's back-reference or by a criterion), BaseObjectCache, IQuery and TypeHelper
// (the namespaces that hold nothing used are marked in stubs/Namespaces.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ORM.Engine
{
    /// <summary>
    /// The children of an owner: stored objects of the child type whose back-reference points at the owner
    /// (and that meet the criterion, if one is given), plus the ones added since; added ones are saved with the owner.
    /// An owner's list with neither back-reference nor criterion holds the children added to it (a link kept
    /// with the owner), never every stored object of the type.
    /// </summary>
    [Serializable]
    public partial class ChildList : IList, IEnumerable<BaseObject>
    {
        private BaseObject _owner;
        private readonly Criterion _criterion;
        private List<BaseObject> _items;
        private readonly List<BaseObject> _added = new List<BaseObject>();
        private readonly List<BaseObject> _removed = new List<BaseObject>();

        /// <summary>A free list: holds what is added.</summary>
        public ChildList() { _items = new List<BaseObject>(); }

        public ChildList(BaseObject owner, Type childType, string backReference, Criterion criterion = null)
        {
            _owner = owner;
            ChildType = childType;
            BackReference = backReference ?? (owner == null || childType == null ? null : FindBackReference(owner.GetType(), childType, ""));
            _criterion = criterion;
            if (childType == null || owner != null && BackReference == null && criterion == null) _items = new List<BaseObject>();
        }

        public ChildList(BaseObject owner, Type childType, PathsCollection paths, Criterion criterion) : this(owner, childType, (string)null, criterion) { }
        public ChildList(Type childType, PathsCollection paths, Criterion criterion) : this(null, childType, (string)null, criterion) { }
        public ChildList(Type childType, Criterion criterion) : this(null, childType, (string)null, criterion) { }

        /// <summary>A list declared before its owner exists (a property initializer); the owner adopts it.</summary>
        public ChildList(Type childType, string backReference, Criterion criterion) : this(null, childType, backReference, criterion) { }

        /// <summary>Binds an owner-less list to its owner.</summary>
        internal void Adopt(BaseObject owner)
        {
            if (_owner != null || ChildType == null || _items != null) return;
            _owner = owner;
            BackReference = BackReference ?? FindBackReference(owner.GetType(), ChildType, "");
            if (BackReference == null && _criterion == null) _items = new List<BaseObject>();
        }

        /// <summary>The list property <paramref name="name"/> of the owner: child type and back-reference found by their names.</summary>
        public ChildList(BaseObject owner, string name)
        {
            _owner = owner;
            Name = name;
            ChildType = FindChildType(owner.GetType(), name, out var backReference);
            BackReference = backReference;
            if (ChildType == null || BackReference == null) _items = new List<BaseObject>();
        }

        public string Name { get; }
        public Type ChildType { get; }
        public string BackReference { get; private set; }

        /// <summary>Read from the store on every use, so objects saved since are seen.</summary>
        private List<BaseObject> Items
        {
            get
            {
                if (_items != null) return _items;
                return ObjectStore.All(ChildType).Where(o =>
                    (_criterion == null || _criterion.Match(o)) &&
                    (_owner == null || BackReference == null || Criterion.Same(PathReader.Read(o, BackReference), _owner)))
                    .Concat(_added).Distinct().Where(o => !_removed.Contains(o)).ToList();
            }
        }

        public int Count => Items.Count;
        public bool Empty => Items.Count == 0;
        public BaseObject this[int index] => Items[index];

        public void Add(BaseObject child)
        {
            if (_owner != null && BackReference != null && !BackReference.Contains(".") && child.GetType().GetProperty(BackReference) != null)
            {
                var p = child.GetType().GetProperty(BackReference);
                if (p.CanWrite && PathReader.Read(child, BackReference) == null) p.SetValue(child, _owner);
            }
            _removed.Remove(child);
            if (!_added.Contains(child)) _added.Add(child);
            if (_items != null && !_items.Contains(child)) _items.Add(child);
        }

        public void AddRange(IEnumerable children) { foreach (BaseObject child in children) Add(child); }

        /// <summary>A new T added to the list (saved with the owner).</summary>
        public T Add<T>() where T : BaseObject, new()
        {
            var child = new T();
            Add(child);
            return child;
        }

        /// <summary>The children as a list (a copy).</summary>
        public List<BaseObject> List => Items.ToList();

        /// <summary>The first child that matches, or null.</summary>
        public BaseObject Find(Predicate<BaseObject> match) => Items.Find(match);

        public bool Exists() => Items.Count > 0;

        /// <summary>The children that match, read through their own members; the in-memory list is always
        /// current, so the reload flag changes nothing.</summary>
        public List<BaseObject> Where(Func<dynamic, bool> match, bool reload) => Items.Where(o => match(o)).ToList();

        /// <summary>A new child of the list's type, added to the list (saved with the owner).</summary>
        public BaseObject NewChild()
        {
            var child = (BaseObject)Activator.CreateInstance(ChildType ?? throw new InvalidOperationException("The list has no child type"));
            Add(child);
            return child;
        }
        public bool Contains(BaseObject child) => Items.Contains(child);

        /// <summary>True when a child has the ID.</summary>
        public bool Contains(int id) => Items.Any(o => o.ObjectID == id);

        /// <summary>Takes the child out of this list (the stored object stays).</summary>
        public bool Remove(BaseObject child)
        {
            var had = Items.Contains(child);
            _added.Remove(child);
            if (_items != null) _items.Remove(child); else _removed.Add(child);
            return had;
        }

        /// <summary>Saves the children added since; the pending list is emptied first, so children that link
        /// back to the owner (or to each other) are saved once.</summary>
        internal void SaveAdded()
        {
            var added = _added.ToList();
            _added.Clear();
            foreach (var child in added) child.Save();
        }

        public IEnumerator<BaseObject> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        object IList.this[int index] { get => Items[index]; set { Remove(Items[index]); Add((BaseObject)value); } }
        bool IList.IsReadOnly => false;
        bool IList.IsFixedSize => false;
        int IList.Add(object value) { Add((BaseObject)value); return Items.IndexOf((BaseObject)value); }
        void IList.Clear() { foreach (var o in Items) Remove(o); }
        bool IList.Contains(object value) => Items.Contains(value as BaseObject);
        int IList.IndexOf(object value) => Items.IndexOf(value as BaseObject);
        void IList.Insert(int index, object value) { Add((BaseObject)value); }
        void IList.Remove(object value) => Remove((BaseObject)value);
        void IList.RemoveAt(int index) => Remove(Items[index]);
        object ICollection.SyncRoot => this;
        bool ICollection.IsSynchronized => false;
        void ICollection.CopyTo(Array array, int index) => ((ICollection)Items).CopyTo(array, index);

        // ---- finding the child type and its back-reference by name ----

        private static IEnumerable<PropertyInfo> ReferencesTo(Type child, Type owner) =>
            child.GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(p => p.PropertyType != typeof(object) && p.PropertyType != typeof(BaseObject) && p.PropertyType.IsAssignableFrom(owner));

        /// <summary>
        /// The child's reference to the owner named in the list's name (DestinationAccountTransactions: DestinationAccount).
        /// </summary>
        private static string FindBackReference(Type owner, Type child, string listName) =>
            ReferencesTo(child, owner)
                .OrderByDescending(p => listName.Contains(p.Name) ? p.Name.Length : 0)
                .ThenByDescending(p => p.Name == owner.Name).Select(p => p.Name).FirstOrDefault();

        /// <summary>
        /// The child type is the entity named like the list (AccountTransactions: AccountTransaction), else the owner's
        /// name plus the list's (Etp.PaymentRequisites: EtpPaymentRequisites), else one whose reference to the owner is
        /// named in the list's name.
        /// </summary>
        private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, Tuple<Type, string>> _found =
            new System.Collections.Concurrent.ConcurrentDictionary<string, Tuple<Type, string>>();

        private static Type FindChildType(Type owner, string name, out string backReference)
        {
            var found = _found.GetOrAdd(owner.AssemblyQualifiedName + "|" + name, _ => { var t = Search(owner, name, out var b); return Tuple.Create(t, b); });
            backReference = found.Item2;
            return found.Item1;
        }

        private static Type Search(Type owner, string name, out string backReference)
        {
            var singular = name.EndsWith("es") && !name.EndsWith("ies") ? new[] { name, name.Substring(0, name.Length - 1), name.Substring(0, name.Length - 2) }
                : name.EndsWith("ies") ? new[] { name, name.Substring(0, name.Length - 3) + "y" }
                : name.EndsWith("s") ? new[] { name, name.Substring(0, name.Length - 1) } : new[] { name };
            Type best = null; var bestScore = 0; backReference = null;
            foreach (var type in owner.Assembly.GetTypes().Where(t => typeof(BaseObject).IsAssignableFrom(t) && !t.IsAbstract))
            {
                var refs = ReferencesTo(type, owner).ToList();
                if (refs.Count == 0) continue;
                var ic = StringComparison.OrdinalIgnoreCase;
                var score = singular.Any(s => string.Equals(s, type.Name, ic)) ? 200 + type.Name.Length
                    : singular.Any(s => string.Equals(owner.Name + s, type.Name, ic)) ? 100 + type.Name.Length
                    : singular.Any(s => s.EndsWith(type.Name, ic)) ? 50 + type.Name.Length : 0;
                var named = refs.Where(p => name.Contains(p.Name)).Select(p => p.Name.Length).DefaultIfEmpty(0).Max();
                score += named;
                if (score > bestScore) { best = type; bestScore = score; backReference = FindBackReference(owner, type, name); }
            }
            return best;
        }
    }

    /// <summary>A lookup cache over one stored entity, by ID.</summary>
    public abstract class BaseObjectCache
    {
        public abstract string StoredEntity { get; }
        public virtual PathsCollection FetchedAttributes => new PathsCollection();

        /// <summary>The entity the cache is declared for: the type its indexer returns, else the one named StoredEntity.</summary>
        private Type EntityType => GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 1 && typeof(BaseObject).IsAssignableFrom(p.PropertyType))
            .Select(p => p.PropertyType).FirstOrDefault()
            ?? AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
            .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
            .FirstOrDefault(t => t.Name == StoredEntity && typeof(BaseObject).IsAssignableFrom(t))
            ?? throw new InvalidOperationException("No entity type " + StoredEntity);

        public object GetObject(int id) => ObjectStore.Find(EntityType, id);
        public BaseObject LoadObject(int id) => ObjectStore.Find(EntityType, id);
    }

    /// <summary>A query the store runs.</summary>
    public interface IQuery
    {
        object Run();
    }

    public enum LockingHint { None, NoLock, UpdLock, RowLock }
    public interface ISQLExpression { }

    /// <summary>What a query's clauses add to its command besides their own text: the joins of its FROM clause.</summary>
    public class CommandBuilder
    {
        public List<string> Joins { get; } = new List<string>();

        public void AddJoin(string join) => Joins.Add(join);
    }
}

namespace TELSAVEL.Professional.ORM.Engine.Utils
{
    using global::ORM.Engine;

    public static class TypeHelper
    {
        /// <summary>Every public instance property of the entity type, as a path.</summary>
        public static PathsCollection GetAllAttributesByType(Type type) =>
            new PathsCollection(type.GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(p => p.DeclaringType != typeof(BaseObject) && p.GetIndexParameters().Length == 0).Select(p => new Path(type, p.Name)));
    }
}
