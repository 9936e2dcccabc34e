using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// A mapped field of an entity (the _fXxx statics): its data type and, for a reference, the
    /// attributes of the referenced entity loaded under it. It is the ORM's PathAttribute, which
    /// names the path by the FieldName of the member whose AttributeIndex is the field's position,
    /// so PathsCollection.GetBaseAttribute takes these fields.
    /// </summary>
    [Serializable]
    public class PathAttribute : ORM.Engine.PathAttribute
    {
        public PathAttribute(DataType dataType)
            : this(dataType, null)
        {
        }

        public PathAttribute(DataType dataType, PathsCollection nested)
            : base(dataType, nested)
        {
            DataType = dataType;
        }

        public new DataType DataType { get; private set; }

        /// <summary>
        /// A reference to another entity (DataType.Object) rather than a simple value.
        /// </summary>
        public bool IsReference
        {
            get { return ReferenceEquals(DataType, DataType.Object); }
        }
    }
}
