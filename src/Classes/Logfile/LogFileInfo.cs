/*
 * Holds a log file's size and a flag marking it as new.
 */
namespace Quesadilla.Classes.Logfile
{
    public class LogFileInfo
    {
        public long FileSize { get; set; }
        public bool IsNew { get; set; }
    }
}
