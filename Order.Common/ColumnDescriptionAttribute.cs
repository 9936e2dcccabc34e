using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Describes one column of a lookup table as a path: the column name (the path's name), its
    /// caption, the .NET type name and the qualified path "Table.Column". The entry with an empty
    /// column name describes the table itself: its caption is the table name and its type the
    /// entity's type name.
    /// </summary>
    [Serializable]
    public class ColumnDescriptionAttribute : Path
    {
        public ColumnDescriptionAttribute(string column, string caption, string typeName)
            : this(column, caption, typeName, null)
        {
        }

        public ColumnDescriptionAttribute(string column, string caption, string typeName, string fullPath)
            : base(column ?? string.Empty)
        {
            Caption = caption;
            TypeName = typeName;
            FullPath = fullPath;
        }

        public string Caption { get; private set; }

        public string TypeName { get; private set; }

        public string FullPath { get; private set; }

        /// <summary>
        /// The column's type; null when the type name names no loaded type.
        /// </summary>
        public Type ColumnType
        {
            get { return Type.GetType(TypeName, false); }
        }
    }
}
