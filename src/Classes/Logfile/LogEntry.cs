using System;
using System.Collections.Generic;

namespace Quesadilla.Classes.Logfile
{
    /// <summary>
    /// One event from a log file: a log that was opened or is new, or a line of chat.
    /// </summary>
    public class LogEntry
    {
        public LogEntryType EntryType { get; set; }
        public LogFileType LogType { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// The listener of the log, that is the player's own character.
        /// </summary>
        public string CharacterName { get; set; }
        /// <summary>
        /// The sender of the line.
        /// </summary>
        public string PlayerName { get; set; }
        public string LineContent { get; set; }
        /// <summary>
        /// False for a line that is not in the "[ time ] sender > text" form.
        /// </summary>
        public bool ParseSuccess { get; set; }
        public DateTime TimeAdded { get; set; }
        public HashSet<int> MatchedIds { get; set; }
    }
}
