using ORM.Engine;

namespace Order.Common
{
    public partial class ComplaintFile
    {
        /// <summary>
        /// The complaint file's map of the base attributes under its own keys, filled by AllBaseAttributes.
        /// </summary>
        private static readonly PathsCollection _categoryBaseAttributesPath = new PathsCollection();
    }
}
