// Stands in for the platform's ORM: reading an object again from the store (Load, Reload, RefreshId) and the
// small helpers on objects and values that the entity code calls (NotExists, IsNull, IsNotNull, Return).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ORM.Engine
{
    public partial class BaseObject
    {
        /// <summary>
        /// Fills this object from the stored object with the same ID (its attributes and fields; child lists
        /// stay this object's own). Nothing changes when this is the stored object or none is stored.
        /// </summary>
        public void Load()
        {
            var stored = ObjectStore.Find(GetType(), ObjectID);
            if (stored == null || ReferenceEquals(stored, this)) return;
            foreach (var kv in stored._values)
                if (!(kv.Value is ChildList)) _values[kv.Key] = kv.Value;
            for (var t = GetType(); t != typeof(BaseObject) && t != null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.FieldType != typeof(ChildList) && !f.IsInitOnly)
                        f.SetValue(this, f.GetValue(stored));
        }

        /// <summary>The ID the store holds this object under (unchanged when it is not stored).</summary>
        public void RefreshId()
        {
            var stored = ObjectStore.Find(GetType(), ObjectID);
            if (stored != null && !ReferenceEquals(stored, this)) ObjectID = stored.ObjectID;
        }
    }

    public static class BaseObjectLoadingExtensions
    {
        /// <summary>The object read again from the store (see Load); the same object.</summary>
        public static T Reload<T>(this T o) where T : BaseObject { o.Load(); return o; }

        /// <summary>True when there is no object.</summary>
        public static bool NotExists(this BaseObject o) => o == null;
        public static bool IsNull(this BaseObject o) => o == null;
        public static bool IsNotNull(this BaseObject o) => o != null;

        /// <summary>The value taken from the object, or the type's default when there is no object.</summary>
        public static TResult Return<T, TResult>(this T o, Func<T, TResult> get) where T : class => o == null ? default(TResult) : get(o);
    }
}

namespace ORM.Engine
{
    public partial class BaseObject
    {
        /// <summary>The first stored T that meets the SQL condition with its parameters (simple forms), or null.</summary>
        public static T SelectOne<T>(string where, System.Collections.Generic.IDictionary<string, object> parameters, PathsCollection paths) where T : BaseObject
        {
            var criterion = SqlCondition.Parse(where, parameters);
            return System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<T>(ObjectStore.All(typeof(T))), o => criterion == null || criterion.Match(o));
        }
    }
}
