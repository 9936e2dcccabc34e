// Stands in for the platform's error manager: keeps in memory the exceptions recorded with their stack traces.
using System;
using System.Collections.Generic;

namespace Services.Common
{
    public static class ErrorManager
    {
        private static readonly List<Exception> _recorded = new List<Exception>();

        /// <summary>Exceptions recorded so far, oldest first.</summary>
        public static IReadOnlyList<Exception> Recorded { get { lock (_recorded) return _recorded.ToArray(); } }

        public static void AddStackTrace(Exception exception)
        {
            lock (_recorded) _recorded.Add(exception);
        }
    }
}
