/*
 * One queued alert: the log entry that raised it, a path, the alert and route text, a context
 * string and a sound file.
 */
using Quesadilla.Classes.Logfile;
using Quesadilla.Classes.SolarSystems;

namespace Quesadilla.Classes.Queues
{
    public class AlertQueueItem
    {
        public PathInfo Path { get; set; }
        public LogEntry Entry { get; set; }
        public string AlertText { get; set; }
        public string RouteText { get; set; }
        public string Context { get; set; }
        public string SoundFile { get; set; }
    }
}
