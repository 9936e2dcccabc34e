// Stand-in for the platform's security library (namespace Security.Service): the service log of
// the database structure, kept in memory.
using System;
using System.Collections.Generic;

namespace Security.Service
{
    public static class DBStructure
    {
        private static readonly List<string> _log = new List<string>();

        /// <summary>Writes a line to the service log.</summary>
        public static void RegistrLog(string message)
        {
            lock (_log)
                _log.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message);
        }

        /// <summary>The lines written so far, oldest first.</summary>
        public static IList<string> Log
        {
            get { lock (_log) return _log.ToArray(); }
        }
    }
}
