/*
 * Caches ReductionStage objects by id through BaseObjectCache, fetching just their Name attribute
 * and casting the results.
 */
using ORM.Engine;

namespace Order.Common
{
    public class ReductionStagesCache : BaseObjectCache
    {
        public override string StoredEntity
        {
            get { return "ReductionStage"; }
        }

        public override PathsCollection FetchedAttributes
        {
            get { return new PathsCollection { "Name" }; }
        }

        public ReductionStage this[int id]
        {
            // A null from GetObject passes through both casts unchanged, so callers get null
            // rather than an exception.
            get { return (ReductionStage)(BaseObject)GetObject(id); }
        }
    }
}
