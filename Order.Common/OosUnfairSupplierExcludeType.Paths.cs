/*
 * Gives the exclusion type's attribute paths for ID, Code and Name; each getter builds a new
 * PropertyPath on every read, with ID typed as byte and the others as string.
 */
using ORM.Engine;

namespace Order.Common
{
    public partial class OosUnfairSupplierExcludeType
    {
        /// <summary>Paths of the exclusion type's attributes.</summary>
        public static class Paths
        {
            public static PropertyPath ID { get { return new PropertyPath("ID", typeof(byte)); } }
            public static PropertyPath Code { get { return new PropertyPath("Code", typeof(string)); } }
            public static PropertyPath Name { get { return new PropertyPath("Name", typeof(string)); } }
        }
    }
}
