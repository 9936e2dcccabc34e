// Stands in for the platform's ORM: a path given as an array of its links.
namespace ORM.Engine
{
    public partial class Path
    {
        /// <summary>The links joined in order: new Path(new[] { "Lot", "Name" }) is Lot.Name; one link is the path itself.</summary>
        public Path(string[] parts) : this(string.Join(".", parts)) { }
    }
}
