// Stands in for the platform's ORM: BaseManager, the batch operations over many objects.
using System.Collections.Generic;

namespace ORM.Engine
{
    public static class BaseManager
    {
        /// <summary>Saves every object of the batch in turn.</summary>
        public static void SaveCollection(IEnumerable<BaseObject> objects)
        {
            foreach (var o in objects) o.Save();
        }
    }
}
