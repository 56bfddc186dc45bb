/*
 * Event data carrying one log entry and a log prefix, both set by the constructor; LogFileName
 * stays null unless assigned separately.
 */
using System;

using Quesadilla.Classes.Logfile;

namespace Quesadilla.Classes.Events
{
    public class ProcessNewDataEventArgs : EventArgs
    {
        public ProcessNewDataEventArgs(LogEntry logEntry, String logPrefix)
        {
            LogEntry = logEntry;
            LogPrefix = logPrefix;
        }

        public LogEntry LogEntry { get; set; }
        public String LogFileName { get; set; }
        public String LogPrefix { get; set; }
    }
}
