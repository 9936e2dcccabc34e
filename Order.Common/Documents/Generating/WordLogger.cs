using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Order.Common.Documents.Generating
{
    /// <summary>
    /// Records the errors met while a document is filled (the filling goes on past them): each goes
    /// to the trace and is kept for the caller.
    /// </summary>
    public class WordLogger
    {
        private readonly List<string> _lines = new List<string>();

        public IList<string> Lines
        {
            get { return _lines.AsReadOnly(); }
        }

        public void WriteLine(Exception exception)
        {
            WriteLine(exception == null ? string.Empty : exception.ToString());
        }

        public void WriteLine(string line)
        {
            _lines.Add(line);
            Trace.WriteLine(line, "MSWord");
        }
    }
}
