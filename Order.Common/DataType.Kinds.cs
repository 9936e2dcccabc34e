namespace Order.Common
{
    /// <summary>
    /// The kinds of value a mapped field holds (see PathAttribute). They are fixed values of this
    /// process, named like the column types, and are not rows of the store.
    /// </summary>
    public partial class DataType
    {
        public static readonly DataType Int = Kind("Int");
        public static readonly DataType TinyInt = Kind("TinyInt");
        public static readonly DataType VarNChar = Kind("VarNChar");
        public static readonly DataType DateTime = Kind("DateTime");
        public static readonly DataType Object = Kind("Object");

        private static DataType Kind(string name)
        {
            var kind = new DataType();
            kind.Name = name;
            return kind;
        }
    }
}
