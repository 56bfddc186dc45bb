/*
 * Tells game, chat and local log files apart by a numeric code.
 */
namespace Quesadilla.Classes.Logfile
{
    public enum LogFileType
    {
        Game = 0,
        Chat = 1,
        Local = 2
    }
}
