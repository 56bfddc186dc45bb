using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Quesadilla.Classes.Events;

namespace Quesadilla.Classes.Logfile
{
    /// <summary>
    /// Watches the game's logs of one chat channel, or the Local logs, and raises an event for each
    /// log it finds and each line added to one. Events are raised from Tick, on the caller's thread.
    /// </summary>
    public class LogWatcher
    {
        // A chat line reads "[ 2026.12.14 10:00:00 ] Sender Name > text".
        private static readonly Regex LineRegex = new Regex(@"^\[ \d{4}\.\d{2}\.\d{2} \d{2}:\d{2}:\d{2} \] (.*?) > (.*)$");
        private static readonly Regex ListenerRegex = new Regex(@"Listener:\s*(.+)");
        private const string SystemChangeText = "Channel changed to Local : ";
        private const string ChatServerLostText = "Connection to chat server lost";

        public readonly LogFileType _logFileType;
        private readonly string _channel;
        private readonly string _folder;
        private readonly Dictionary<string, LogFileInfo> _logFiles = new Dictionary<string, LogFileInfo>();
        private readonly Dictionary<string, string> _listeners = new Dictionary<string, string>();
        private readonly HashSet<string> _chatServerDown = new HashSet<string>();

        public event EventHandler<ProcessNewDataEventArgs> ProcessNewData;
        public event EventHandler<ProcessCombatEventArgs> ProcessCombat;
        public event EventHandler<ProcessSystemChangeEventArgs> SystemChange;
        public event EventHandler<ProcessChatServerChangeEventArgs> ChatServerChange;

        /// <summary>
        /// channel is the start of the log file names, in any case; null watches the Local logs.
        /// An empty folder means the game's own, Documents\EVE\logs\Chatlogs.
        /// </summary>
        public LogWatcher(string channel, LogFileType logFileType, string folder)
        {
            _logFileType = logFileType;
            _channel = channel ?? "Local";
            _folder = folder != "" ? folder : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "EVE", "logs", "Chatlogs");
        }

        /// <summary>
        /// Notes the logs that the game is still writing, so that the next Tick reports them as
        /// opened. What a chat log held before is skipped, but a Local log is read from its start,
        /// so that each character's system is known at once.
        /// </summary>
        public void StartWatch()
        {
            foreach (var file in CurrentLogs())
            {
                _logFiles[file.FullName] = new LogFileInfo { FileSize = _logFileType == LogFileType.Local ? 0 : file.Length, IsNew = false };
            }
        }

        /// <summary>
        /// Reports the logs that are new since the last call, then the lines added to each log.
        /// </summary>
        public void Tick()
        {
            foreach (var file in CurrentLogs())
            {
                if (!_logFiles.TryGetValue(file.FullName, out var logFileInfo))
                {
                    logFileInfo = new LogFileInfo { FileSize = 0, IsNew = true };
                    _logFiles[file.FullName] = logFileInfo;
                }

                if (!_listeners.TryGetValue(file.FullName, out var listener))
                {
                    listener = ListenerRegex.Match(ReadLogFile(file.FullName, 0).Data).Groups[1].Value.Trim();
                    _listeners[file.FullName] = listener;
                    RaiseNewData(new LogEntry
                    {
                        EntryType = logFileInfo.IsNew ? LogEntryType.NewChatLogEvent : LogEntryType.OpenChatLogEvent,
                        LogType = _logFileType,
                        FileName = file.Name,
                        CharacterName = listener,
                        TimeAdded = DateTime.Now
                    });
                }

                if (file.Length > logFileInfo.FileSize)
                {
                    var logfileData = ReadLogFile(file.FullName, logFileInfo.FileSize);
                    logFileInfo.FileSize = logfileData.FileLength;
                    foreach (var line in logfileData.Data.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        ProcessLine(file.Name, listener, line);
                    }
                }
            }
        }

        private void ProcessLine(string fileName, string listener, string line)
        {
            var match = LineRegex.Match(line);
            var logEntry = new LogEntry
            {
                EntryType = LogEntryType.ChatEvent,
                LogType = _logFileType,
                FileName = fileName,
                CharacterName = listener,
                PlayerName = match.Groups[1].Value,
                LineContent = match.Success ? match.Groups[2].Value : line,
                ParseSuccess = match.Success,
                TimeAdded = DateTime.Now
            };
            RaiseNewData(logEntry);

            if (_logFileType != LogFileType.Local)
                return;
            // Any line after a lost connection shows that the chat server is back.
            if (_chatServerDown.Remove(fileName))
                ChatServerChange?.Invoke(this, new ProcessChatServerChangeEventArgs(true, listener));
            if (logEntry.PlayerName != "EVE System")
                return;
            if (logEntry.LineContent.StartsWith(SystemChangeText))
            {
                SystemChange?.Invoke(this, new ProcessSystemChangeEventArgs(logEntry.LineContent.Substring(SystemChangeText.Length).Trim(), listener));
            }
            else if (logEntry.LineContent.StartsWith(ChatServerLostText))
            {
                _chatServerDown.Add(fileName);
                ChatServerChange?.Invoke(this, new ProcessChatServerChangeEventArgs(false, listener));
            }
        }

        private void RaiseNewData(LogEntry logEntry)
        {
            ProcessNewData?.Invoke(this, new ProcessNewDataEventArgs(logEntry, _channel));
        }

        /// <summary>
        /// The channel's logs written to in the last day, oldest first. The game starts new logs
        /// after its daily downtime, so older ones are closed.
        /// </summary>
        private IEnumerable<FileInfo> CurrentLogs()
        {
            if (!Directory.Exists(_folder))
                return new FileInfo[0];
            return new DirectoryInfo(_folder).GetFiles("*.txt")
                .Where(o => o.Name.StartsWith(_channel + "_", StringComparison.OrdinalIgnoreCase) && o.LastWriteTime > DateTime.Now.AddDays(-1))
                .OrderBy(o => o.LastWriteTime);
        }

        /// <summary>
        /// Reads a log from a byte offset to its end. The game keeps its logs open and writes
        /// them in UTF-16 little endian.
        /// </summary>
        private static LogfileData ReadLogFile(string fileName, long offset)
        {
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Seek(offset, SeekOrigin.Begin);
                var reader = new StreamReader(stream, Encoding.Unicode);
                return new LogfileData { Data = reader.ReadToEnd(), FileLength = stream.Position };
            }
        }
    }
}
