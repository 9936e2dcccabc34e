// Stands in for the platform's ORM: the further PathsCollection styles of the entity files (fluent
// AddBaseAttribute, keyed adds, merging, nesting, column descriptions, the attribute paths of linked types).
using System;
using System.Collections.Generic;
using System.Linq;
using TELSAVEL.Professional.ORM.Engine.Utils;

namespace ORM.Engine
{
    public partial class PathsCollection
    {
        private readonly Dictionary<string, Path> _keyed = new Dictionary<string, Path>();

        /// <summary>The columns named in the descriptions (the one with an empty name describes the class itself).</summary>
        public PathsCollection(params ColumnDescriptionAttribute[] columns)
        {
            foreach (var c in columns.Where(c => !string.IsNullOrEmpty(c.Name))) Add(new Path(c.Name));
        }

        /// <summary>A collection with nothing to load.</summary>
        public static PathsCollection EmptyPath => new PathsCollection();

        /// <summary>Loads no values beyond the object itself.</summary>
        public static PathsCollection NordValue => new PathsCollection();

        /// <summary>The paths listed by the members' AttributeIndex order.</summary>
        public static PathsCollection GetBaseAttribute(params PathAttribute[] paths) => new PathsCollection(paths);

        public PathsCollection BeginInit() => this;

        /// <summary>Adds the path with the value type T; returns this collection for chaining.</summary>
        public PathsCollection Attr<T>(Path path)
        {
            Add(path is PropertyPath ? path : new PropertyPath(path.Name, typeof(T)));
            return this;
        }

        public void Add(PathsCollection paths) => AddRange(paths);

        /// <summary>These paths followed by the other ones, as a new collection.</summary>
        public PathsCollection Concat(PathsCollection other) { var r = Clone(); r.AddRange(other); return r; }

        /// <summary>
        /// The attribute with the index: the entity's public properties in declaration order, ID first at 0
        /// (the entity is the one whose code builds the collection).
        /// </summary>
        public void Add(int index)
        {
            var entity = BaseObject.CallingEntity();
            var name = entity?.GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly)
                .Where(p => p.GetIndexParameters().Length == 0).Select(p => p.Name).ElementAtOrDefault(index);
            Add(new Path(entity, name ?? "#" + index));
        }

        public PathsCollection AddBaseAttribute(Path path) { Add(path); return this; }

        /// <summary>Adds a path under a key of its own ("[Entity].Name").</summary>
        public void Add(string key, Path path)
        {
            Add(path);
            _keyed[key] = path;
        }

        /// <summary>Adds a path whose values a function gives (a computed column).</summary>
        public void Add(string name, Func<BaseObject, IEnumerable<object>> getter) => Add(new Path(name) { Getter = getter });

        /// <summary>Adds every path of another collection under a key prefix.</summary>
        public void Add(string prefix, PathsCollection paths)
        {
            foreach (var p in paths) Add(prefix + p.Name, p);
        }

        /// <summary>The paths by key, and by the attribute name that ends the key.</summary>
        public Dictionary<string, Path> BaseAttributes
        {
            get
            {
                var map = new Dictionary<string, Path>();
                foreach (var p in _paths) map[p.Name] = p;
                foreach (var k in _keyed)
                {
                    map[k.Key] = k.Value;
                    var shortName = k.Key.Substring(Math.Max(k.Key.LastIndexOf('.'), k.Key.LastIndexOf(']')) + 1);
                    if (shortName.Length > 0 && !map.ContainsKey(shortName)) map[shortName] = k.Value;
                }
                return map;
            }
        }

        public void Merge(PathsCollection other) => AddRange(other);

        public PathsCollection Clone()
        {
            var copy = new PathsCollection(this);
            foreach (var k in _keyed) copy._keyed[k.Key] = k.Value;
            return copy;
        }

        public void ForEach(Action<Path> action) { foreach (var p in _paths.ToList()) action(p); }

        /// <summary>These paths put under the named link (AdButton.ID, ...).</summary>
        public PathsCollection CreateNested(string name) => new PathsCollection(_paths.Select(p => new Path(name + "." + p.Name)));

        /// <summary>These paths plus the links to the two entity types with their attributes under them.</summary>
        /// <summary>These paths plus the link to the entity type with its attributes under it.</summary>
        public PathsCollection Инициализировать<T1>() where T1 : BaseObject
        {
            var r = Clone();
            r.AddPath(new Path(typeof(T1).Name), TypeHelper.GetAllAttributesByType(typeof(T1)));
            return r;
        }

        public PathsCollection Инициализировать<T1, T2>() where T1 : BaseObject where T2 : BaseObject
        {
            var r = Clone();
            r.AddPath(new Path(typeof(T1).Name), TypeHelper.GetAllAttributesByType(typeof(T1)));
            r.AddPath(new Path(typeof(T2).Name), TypeHelper.GetAllAttributesByType(typeof(T2)));
            return r;
        }
    }
}
