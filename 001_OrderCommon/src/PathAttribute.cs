using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// A mapped field of an entity (the _fXxx statics): its data type and, for a reference, the
    /// attributes of the referenced entity loaded under it. The path is named by the field's
    /// position, which PathsCollection.GetBaseAttribute lists in AttributeIndex order.
    /// </summary>
    [Serializable]
    public class PathAttribute : Path
    {
        private static int _lastNumber;

        public PathAttribute(DataType dataType)
            : this(dataType, null)
        {
        }

        public PathAttribute(DataType dataType, PathsCollection nested)
            : base("#" + System.Threading.Interlocked.Increment(ref _lastNumber))
        {
            DataType = dataType;
            if (nested != null)
                Children.AddRange(nested);
        }

        public DataType DataType { get; private set; }

        /// <summary>
        /// A reference to another entity (DataType.Object) rather than a simple value.
        /// </summary>
        public bool IsReference
        {
            get { return ReferenceEquals(DataType, DataType.Object); }
        }
    }
}
