using ORM.Engine;

namespace Order.Common
{
    public partial class Reduction
    {
        /// <summary>The attribute set the reduction was loaded with (null when it was made in memory).</summary>
        public PathsCollection Source { get; set; }
    }
}
