// Stands in for the platform's common value helpers (namespace Telsavel): time-zone conversion.
using System;

namespace Telsavel
{
    public static class ValueExtensions
    {
        /// <summary>The universal time as local time.</summary>
        public static DateTime UtcToLocalTime(this DateTime value)
        {
            return DateTime.SpecifyKind(value, DateTimeKind.Utc).ToLocalTime();
        }
    }
}
