namespace Order.Common.Documents.Generating
{
    using Microsoft.Office.Interop.Word;
    using System;
    using System.Runtime.CompilerServices;
    using System.Diagnostics.CodeAnalysis;

    public static class MSWordRangeExtensions
    {
        /// <summary>
        /// Always returns null without invoking action, so calls chained on the result get null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Range Set(this Range range, Action<Range> action) { return null; }
    }
}
