namespace Order.Common.Documents.Generating
{
    /// <summary>
    /// Marks written in MS Word templates.
    /// </summary>
    public static class FieldConstants
    {
        /// <summary>
        /// Put before a repeater's find string in the first cell of the table it repeats.
        /// </summary>
        public const string RowRepeaterFieldKey = "#REPEAT:";

        /// <summary>
        /// Replaced by the row's number in a numbered table.
        /// </summary>
        public const string RowNumber = "#ROW_NUMBER#";
    }
}
