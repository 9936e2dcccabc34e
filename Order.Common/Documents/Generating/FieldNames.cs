/*
 * Holds Empty, a field-name constant that is one space, not an empty string.
 */
namespace Order.Common.Documents.Generating
{
    public static class FieldNames
    {
        public const string Empty = " ";
    }
}
