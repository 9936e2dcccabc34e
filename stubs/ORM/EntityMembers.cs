// Stands in for the platform's ORM: further members the entity files call on BaseObject (partial writes,
// key-held references, the persistence state, re-reads), on PathsCollection (keyed lookup, closing the
// initialisation), on ChildList (a list over a given source), the column flags and the access level of a save.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ORM.Engine
{
    /// <summary>Whose rights a save runs under.</summary>
    public enum AccessLevel { User, System }

    /// <summary>Where the object stands against the store.</summary>
    public enum PersistenceState { New, Stored }

    public partial class BaseObject
    {
        /// <summary>New until the object is kept in the store.</summary>
        public PersistenceState ObjectState => IsNew ? PersistenceState.New : PersistenceState.Stored;

        /// <summary>Saves under the given rights; the in-memory store checks none.</summary>
        public void Save(AccessLevel accessLevel) => Save();

        /// <summary>
        /// Writes the named attributes of the object found by the key attribute. The store keeps the object
        /// whole, so this needs the object to be stored already.
        /// </summary>
        public void UpdatePartialProperties(string keyName, string[] properties)
        {
            if (IsNew) throw new InvalidOperationException(GetType().Name + " is not stored: no row with its " + keyName + " to update");
        }

        /// <summary>Writes the pending changes of the session; the in-memory store has none pending.</summary>
        public void Flush() { }

        /// <summary>Re-reads the object's attributes; the store holds the object itself, so it is current.</summary>
        public BaseObject FetchInternal(PathsCollection paths, bool throwIfMissing)
        {
            if (throwIfMissing && IsNew) throw new InvalidOperationException(GetType().Name + " #" + ObjectID + " is not stored");
            return this;
        }

        /// <summary>A reference kept as the referenced object's ID under the name, loaded on read.</summary>
        public T GetByKey<T>(string name) where T : BaseObject
        {
            var value = GetRaw(name);
            if (value == null || value is T) return (T)value;
            return LoadObject<T>(System.Convert.ToInt32(value));
        }

        public void SetByKey(string name, BaseObject value) => SetRaw(name, value == null ? (object)null : value.ObjectID);
    }

    public partial class PathsCollection
    {
        /// <summary>The path under the key, or with the name; a missing one throws.</summary>
        public Path this[string key]
        {
            get
            {
                Path path;
                if (_keyed.TryGetValue(key, out path)) return path;
                path = _paths.FirstOrDefault(p => p.Name == key);
                if (path is null) throw new KeyNotFoundException("No path '" + key + "' in the collection");
                return path;
            }
        }

        /// <summary>Closes the initialisation that BeginInit opened.</summary>
        public PathsCollection EndInit()
        {
            if (_groups.Count != 0) throw new InvalidOperationException("EndInit inside an open group");
            return this;
        }

        /// <summary>The paths listed, whatever path type declares them.</summary>
        public static PathsCollection GetBaseAttribute(params Path[] paths) => new PathsCollection(paths);
    }

    public partial class ChildList
    {
        /// <summary>A list of the owner holding the objects the source gives.</summary>
        public ChildList(BaseObject owner, IEnumerable<BaseObject> source)
        {
            _owner = owner;
            _items = source == null ? new List<BaseObject>() : source.ToList();
        }
    }

    public partial class ColumnAttribute
    {
        /// <summary>The referenced object is read with the row.</summary>
        public bool IsMaterialization { get; set; }

        public bool IsNullable { get; set; }
    }

    /// <summary>The property holds the signature of the object's data.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SignatureInObjectAttribute : Attribute { }

    /// <summary>One column of a listing's order.</summary>
    [Serializable]
    public class OrderByItem
    {
        public OrderByItem(string field, bool descending)
        {
            Field = field;
            Descending = descending;
        }

        public string Field { get; }
        public bool Descending { get; }
    }

    /// <summary>What a list screen asks for: the base of its selection parameters.</summary>
    [Serializable]
    public class ListSelectionParameters { }
}

namespace ORM.Engine
{
    /// <summary>What the platform's data service answered to a listing: the rows, or the error it reported.</summary>
    [Serializable]
    public class QueryResponse
    {
        public System.Data.DataTable Result { get; set; }
        public string Error { get; set; }
    }

    public abstract partial class QueryValueEx
    {
        /// <summary>The last answer of the data service (null before execute).</summary>
        [NonSerialized] protected QueryResponse _response;

        /// <summary>
        /// Sends the listing to the platform's data service, keeps its answer in _response and returns the
        /// count of all rows; the in-memory store holds no such service.
        /// </summary>
        protected int execute() => throw new NotSupportedException("The in-memory store cannot run the listing " + GetType().Name);

        /// <summary>Throws the error the data service reported.</summary>
        protected void HandleResponse(QueryResponse response)
        {
            if (response == null) throw new InvalidOperationException("The listing " + GetType().Name + " has no answer");
            if (!string.IsNullOrEmpty(response.Error)) throw new InvalidOperationException(response.Error);
        }
    }
}

namespace ORM.Engine
{
    public partial class ChildList
    {
        /// <summary>An owner-less list of the children whose attribute points at the owner that adopts it.</summary>
        public ChildList(Type childType, Path attribConnect) : this(null, childType, attribConnect is null ? null : attribConnect.Name, null) { }
    }
}

namespace ORM.Engine
{
    /// <summary>SQL text run directly against the store.</summary>
    public static class EngineFrontend
    {
        /// <summary>
        /// Runs the text with its {n} places filled by the arguments as parameters; the store evaluates the simple
        /// forms (SqlText), anything else throws NotSupportedException naming the text.
        /// </summary>
        public static List<BaseObject> ExecuteDirect(string sql, object[] args)
        {
            var parameters = new Dictionary<string, object>();
            var names = (args ?? new object[0]).Select((a, i) => { var name = "@p" + i; parameters[name] = a; return (object)name; }).ToArray();
            return SqlText.Select(string.Format(sql, names), parameters);
        }
    }

    /// <summary>A connection that writes several objects together.</summary>
    public sealed class DatabaseConnection : IDisposable
    {
        /// <summary>Saves the objects in order; when one fails, the ones saved before it by this call are removed again.</summary>
        public void Submit(params BaseObject[] objects)
        {
            var saved = new List<BaseObject>();
            try
            {
                foreach (var o in objects)
                {
                    var wasNew = o.IsNew;
                    o.Save();
                    if (wasNew) saved.Add(o);
                }
            }
            catch
            {
                foreach (var o in saved) ObjectStore.Remove(o);
                throw;
            }
        }

        public void Dispose() { }
    }
}

namespace ORM.Engine
{
    /// <summary>Values handed between the callers and the searches of the same thread (e.g. "FILTER").</summary>
    public static class ConnectionThreadData
    {
        [ThreadStatic]
        private static Dictionary<string, object> _values;

        public static Dictionary<string, object> Values => _values ?? (_values = new Dictionary<string, object>());
    }
}

namespace ORM.Engine.Search
{
    /// <summary>Makes the searches of an entity type.</summary>
    public static class Searcher
    {
        public static Search<T> CreateInstanceOf<T>() where T : BaseObject => new Search<T>();
    }

    /// <summary>A search over the stored objects of one type.</summary>
    public class Search<T> where T : BaseObject
    {
        /// <summary>The connection the search runs on; the store has one.</summary>
        public string ConnectionName { get; private set; }

        public Search<T> Conn(string connectionName)
        {
            ConnectionName = connectionName;
            return this;
        }

        /// <summary>
        /// The objects that pass the filter handed over in the thread data under "FILTER" (all of them when none is
        /// there); the filter is used once and taken out.
        /// </summary>
        public BaseObject[] FindObjectsS(PathsCollection paths)
        {
            object value;
            ConnectionThreadData.Values.TryGetValue("FILTER", out value);
            ConnectionThreadData.Values.Remove("FILTER");
            var filter = value as IFilter;
            return ObjectStore.All(typeof(T)).Where(o => filter == null || filter.Match(o)).ToArray();
        }

        /// <summary>The objects that meet the condition text (the simple forms SqlCondition reads).</summary>
        public BaseObject[] FindObjects(string where, params object[] paths)
        {
            var criterion = SqlCondition.Parse(where);
            return ObjectStore.All(typeof(T)).Where(criterion.Match).ToArray();
        }
    }
}

namespace ORM.Engine
{
    public partial class PathsCollection
    {
        /// <summary>The columns to read, with the function that makes an object of a row read.</summary>
        public PathsCollection(Func<System.Data.IDataRecord, BaseObject> materializer, params Path[] columns) : this(columns)
        {
            Materializer = materializer;
        }

        /// <summary>Makes an object of a row read with these columns (null when the collection has none).</summary>
        public Func<System.Data.IDataRecord, BaseObject> Materializer { get; private set; }
    }
}
