namespace Order.Common
{
    using ORM.Engine;

    public partial class SynkOOCReductionVersion42
    {
        /// <summary>
        /// Paths of the persisted attributes.
        /// </summary>
        public static class Paths
        {
            public static readonly Path Reduction = new Path(typeof(SynkOOCReductionVersion42), "Reduction");
        }
    }
}
