using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    public partial class OosReasonType
    {
        /// <summary>
        /// ID причины "Удовлетворение требований" (its class is OosReasonTypeConstants.Удовлетворение_требований).
        /// </summary>
        public const int Удовлетворение_требований = 6;

        /// <summary>Paths of the reason type's attributes.</summary>
        public static class Paths
        {
            public static PropertyPath ID { get { return new PropertyPath("ID", typeof(byte)); } }
            public static PropertyPath Name { get { return new PropertyPath("Name", typeof(string)); } }
            public static PropertyPath Description { get { return new PropertyPath("Description", typeof(string)); } }
        }

        /// <summary>
        /// Класс причины: 1 - частичное удовлетворение требований, 2 - удовлетворение требований, 0 - не указан.
        /// </summary>
        public int ClassID
        {
            get { return GetValue<int>("ClassID"); }
            set { SetValue("ClassID", value); }
        }

        /// <summary>
        /// Пустая причина: a reason type that is not a stored row (no ID), which decides nothing.
        /// </summary>
        public bool IsEmpty
        {
            get { return ID == 0; }
        }

        /// <summary>All stored reason types, by ID.</summary>
        public static List<OosReasonType> GetAll()
        {
            return SearchByAttributes<OosReasonType>().OrderBy(t => t.ID).ToList();
        }
    }

    /// <summary>
    /// Классы причин (OosReasonType.ClassID).
    /// </summary>
    public static class OosReasonTypeConstants
    {
        public const int Частичное_удовлетворение_требований = 1;
        public const int Удовлетворение_требований = 2;
    }
}
