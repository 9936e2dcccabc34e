// Stands in for the platform's common library (namespace Common): Log4U, the sender of custom log files to the
// platform's log queue (Kafka). Nothing is sent: each message is kept in memory, in the order sent.
using System;
using System.Collections.Generic;

namespace Common
{
    public static class Log4U
    {
        public static readonly List<Tuple<string, Exception, string>> Sent = new List<Tuple<string, Exception, string>>();

        public static void log_send_kafka_custom_log_file(string message, Exception exception, string logFile)
        {
            lock (Sent)
                Sent.Add(Tuple.Create(message, exception, logFile));
        }
    }
}
