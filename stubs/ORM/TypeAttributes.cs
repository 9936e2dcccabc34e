// Stands in for the platform's ORM: the attribute paths of an entity type (its public instance properties).
using System;
using System.Linq;
using System.Reflection;

namespace ORM.Engine
{
    public static class TypeAttributeExtensions
    {
        /// <summary>A path for each public instance property of the type.</summary>
        public static PathsCollection GetAllAttributes(this Type type) =>
            new PathsCollection(type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                    .Where(p => p.GetIndexParameters().Length == 0 && p.DeclaringType != typeof(BaseObject))
                                    .Select(p => new Path(type, p.Name)));
    }
}
