using System;
using System.Linq;
using System.Reflection;
using ORM.Engine;

namespace Order.Common
{
    // What the procedure of the ordering system is filled from: the reduction's region, placing and related objects.
    public partial class Reduction
    {
        /// <summary>The region of the procedure.</summary>
        public ReductionRegion Region { get { return GetValue<ReductionRegion>("Region"); } set { SetValue("Region", value); } }

        /// <summary>The place of the procedure.</summary>
        public ReductionPlacing Placing { get { return GetValue<ReductionPlacing>("Placing"); } set { SetValue("Placing", value); } }

        /// <summary>The paths of all the reduction's attributes.</summary>
        public PathsCollection AllRelatedPaths
        {
            get { return typeof(Reduction).GetAllAttributes(); }
        }

        /// <summary>The path from the reduction to its attribute of the given type (the first such property).</summary>
        public Path GetRelatedPath(Type type)
        {
            var property = typeof(Reduction).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                            .FirstOrDefault(p => p.PropertyType == type && p.GetIndexParameters().Length == 0);
            return new Path(typeof(Reduction), property == null ? type.Name : property.Name);
        }

        /// <summary>The object at the path from the reduction, if it is a T.</summary>
        public T DirectSelectFirst<T>(Path path) where T : BaseObject
        {
            return GetValue(path.Name) as T;
        }

        /// <summary>The stored T that refers to this reduction; a new one referring to it when none is stored.</summary>
        public T DirectUniqueSelectAll<T>(PathsCollection paths) where T : BaseObject, new()
        {
            var found = LoadObject<T>("Reduction", this);
            if (found != null)
            {
                return found;
            }

            var created = new T();
            var link = typeof(T).GetProperty("Reduction");
            if (link != null && link.CanWrite && link.PropertyType == typeof(Reduction))
            {
                link.SetValue(created, this);
            }
            else
            {
                created.SetValue("Reduction", this);
            }
            return created;
        }
    }

    /// <summary>A region (subject of the RF) with its OKATO code.</summary>
    [Serializable]
    public class ReductionRegion : BaseObject
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public string CodeOkato { get; set; }
    }

    /// <summary>The place of a procedure with its KLADR code.</summary>
    [Serializable]
    public class ReductionPlacing : BaseObject
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public string KladrCode { get; set; }
    }
}
