/*
 * Gives the property paths of a complaint violation's ID and its violation type; each getter
 * builds a new PropertyPath from the column name and its type.
 */
using ORM.Engine;

namespace Order.Common
{
    public partial class ComplaintViolation
    {
        private static PathsCollection _baseAttributesPath;
        private static PathsCollection _categoryBaseAttributesPath;
        private static PathsCollection _categoryBaseLinkedAttributesPath;
        private static int _countAttributes;

        /// <summary>Путь к идентификатору нарушения жалобы.</summary>
        public static PropertyPath AtComplaintViolationID
        {
            get { return new PropertyPath("ID", typeof(int)); }
        }

        /// <summary>Путь к типу нарушения.</summary>
        public static PropertyPath AtComplaintViolationViolation
        {
            // The column name is ViolationType, not the property's name.
            get { return new PropertyPath("ViolationType", typeof(ViolationType)); }
        }
    }
}
