// Stands in for the platform's logging library (CommonLogger): Logger.Log, a log that keeps its entries in memory.
using System;
using System.Collections.Generic;

namespace CommonLogger
{
    public static class Logger
    {
        public static readonly MemoryLog Log = new MemoryLog();
    }

    /// <summary>Keeps each entry as "LEVEL message"; Entries gives a copy.</summary>
    public class MemoryLog
    {
        private readonly List<string> _entries = new List<string>();

        public IList<string> Entries { get { lock (_entries) return _entries.ToArray(); } }

        public void Error(object message) => Add("ERROR", message);

        private void Add(string level, object message)
        {
            lock (_entries) _entries.Add(level + " " + Convert.ToString(message));
        }
    }
}
