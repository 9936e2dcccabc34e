// Stands in for the platform's common value helpers (namespace Telsavel): remainder and time-zone conversion.
using System;

namespace Telsavel
{
    public static class ValueExtensions
    {
        /// <summary>The remainder of the division by the divisor, never negative for a positive divisor.</summary>
        public static int Mod(this int value, int divisor)
        {
            var r = value % divisor;
            return r < 0 ? r + divisor : r;
        }

        /// <summary>The universal time as local time.</summary>
        public static DateTime UtcToLocalTime(this DateTime value)
        {
            return DateTime.SpecifyKind(value, DateTimeKind.Utc).ToLocalTime();
        }
    }
}
