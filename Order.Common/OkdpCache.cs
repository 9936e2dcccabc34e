/*
 * Caches OKDP objects by id through BaseObjectCache, loading only their Name attribute.
 */
using ORM.Engine;

namespace Order.Common
{
    public class OkdpCache : BaseObjectCache
    {
        public override string StoredEntity
        {
            get { return "Okdp"; }
        }

        public override PathsCollection FetchedAttributes
        {
            // Each read builds a new collection, so callers never share one instance.
            get { return new PathsCollection { "Name" }; }
        }

        public OKDP this[int id]
        {
            get { return (OKDP)(BaseObject)GetObject(id); }
        }
    }
}
