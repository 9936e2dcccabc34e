/*
 * Holds Empty, a field value constant made of a single space.
 */
namespace Order.Common.Documents.Generating
{
    public static class FieldValues
    {
        public const string Empty = " ";
    }
}
