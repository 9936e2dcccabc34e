namespace Order.Common.Documents.Generating
{
    using Microsoft.Office.Interop.Word;
    using System;
    using System.Runtime.CompilerServices;
    using System.Diagnostics.CodeAnalysis;

    public static class MSWordRangeExtensions
    {
        /// <summary>
        /// Applies the action to the range and returns the range, so calls can be chained.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Range Set(this Range range, Action<Range> action) { action(range); return range; }
    }
}
