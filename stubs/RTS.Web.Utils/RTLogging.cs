// Stands in for the platform's event log (RTS.Web.Utils.Common.RTLogging): keeps the logged events in memory.
using System.Collections.Generic;

namespace RTS.Web.Utils.Common
{
    public static class RTLogging
    {
        private static readonly List<string> _events = new List<string>();

        public static IList<string> Events { get { lock (_events) return _events.ToArray(); } }

        public static void LogEvent(string text)
        {
            lock (_events) _events.Add(text);
        }
    }
}
