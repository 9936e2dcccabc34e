/*
 * Caches FinancingSource objects by id through BaseObjectCache, fetching only the Name attribute
 * for the FinancingSource entity.
 */
using ORM.Engine;

namespace Order.Common
{
    public class FinancingSourcesCache : BaseObjectCache
    {
        public override string StoredEntity
        {
            get { return "FinancingSource"; }
        }

        public override PathsCollection FetchedAttributes
        {
            get { return new PathsCollection { "Name" }; }
        }

        public FinancingSource this[int id]
        {
            // The cast through BaseObject throws InvalidCastException if the cached object has a
            // different type.
            get { return (FinancingSource)(BaseObject)GetObject(id); }
        }
    }
}
