// Stands in for the platform's ORM: a fetcher over the stored objects of one entity type whose conditions
// name the attribute by a lambda (Where/With), by ID or by constant ID; Select only names what to load.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ORM.Engine
{
    public class Fetcher<T> where T : BaseObject
    {
        private readonly List<Func<T, bool>> _conditions = new List<Func<T, bool>>();

        public Fetcher<T> Select(Func<T, object> attribute) => this;

        public Fetcher<T> Where(Func<T, object> attribute, object value) { _conditions.Add(o => Criterion.Same(attribute(o), value)); return this; }

        public Fetcher<T> With(Func<T, object> attribute, object value) => Where(attribute, value);

        public Fetcher<T> ByID(object id) { _conditions.Add(o => Criterion.Same(o.ObjectID, id is BaseObject b ? b.ObjectID : id)); return this; }

        public Fetcher<T> ByConstIdArch(object constId) { _conditions.Add(o => Criterion.Same(PathReader.Read(o, "ConstId"), constId)); return this; }

        public List<T> Fetch() => ObjectStore.All(typeof(T)).OfType<T>().Where(o => _conditions.All(c => c(o))).ToList();

        public T FetchOne() => Fetch().FirstOrDefault();
    }

    public partial class Fetcher
    {
        /// <summary>The objects whose constant ID (ConstId attribute) is the given one.</summary>
        public Fetcher ByConstId(object constId) => ByConstIdArch(constId);
    }
}
