// Stands in for the platform's ORM: PathsCollection.Add of several paths at once, chained as the entities'
// AllBaseAttributes lists write it (new PathsCollection().Add(a, b, c)).
namespace ORM.Engine
{
    public partial class PathsCollection
    {
        /// <summary>Adds the paths in order; returns this collection for chaining.</summary>
        public PathsCollection Add(Path first, Path second, params Path[] rest)
        {
            Add(first);
            Add(second);
            foreach (var path in rest)
                Add(path);
            return this;
        }
    }
}
