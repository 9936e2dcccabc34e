// Stands in for the platform's ORM: the alias of an entity type (BaseObject.Alias<T>()) and the lookups of
// versioned documents through it, evaluated over the in-memory store.
using System;
using System.Linq;

namespace ORM.Engine
{
    /// <summary>Lookups of versioned documents of type T.</summary>
    public interface IListable<T> where T : BaseObject
    {
        /// <summary>The stored T with the number and version; a negative version means the highest one.</summary>
        T FetchByNumberAndVersion(string number, int version, PathsCollection paths);
    }

    /// <summary>
    /// The entity type T as a query source. A document's version is its "Version" attribute, else its
    /// "ChangeNumber".
    /// </summary>
    public class EntityAlias<T> : IListable<T> where T : BaseObject
    {
        private static int VersionOf(T o) => Convert.ToInt32(PathReader.Read(o, "Version") ?? PathReader.Read(o, "ChangeNumber") ?? 0);

        public T FetchByNumberAndVersion(string number, int version, PathsCollection paths)
        {
            var withNumber = ObjectStore.All(typeof(T)).OfType<T>().Where(o => Equals(PathReader.Read(o, "Number") as string, number));
            return version < 0
                ? withNumber.OrderBy(VersionOf).LastOrDefault()
                : withNumber.FirstOrDefault(o => VersionOf(o) == version);
        }
    }

    public partial class BaseObject
    {
        /// <summary>The entity type T as a query source.</summary>
        public static object Alias<T>() where T : BaseObject => new EntityAlias<T>();
    }
}
