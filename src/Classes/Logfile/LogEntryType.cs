/*
 * Classifies log entries as opened, new, unknown or expired events for chat and game logs, or as
 * plain chat events.
 */
namespace Quesadilla.Classes.Logfile
{
    public enum LogEntryType
    {
        OpenChatLogEvent = 0,
        NewChatLogEvent = 1,
        OpenGameLogEvent = 2,
        NewGameLogEvent = 3,
        UnknownChatLogEvent = 4,
        UnknownGameLogEvent = 5,
        ExpiredChatLogEvent = 6,
        ExpiredGameLogEvent = 7,
        ChatEvent = 8
    }
}
