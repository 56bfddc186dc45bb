/*
 * Runs LogWatcher on log files in a new temporary folder for each test, and Dispose deletes that
 * folder with all its contents. Each test calls StartWatch, then Tick, adds lines and calls Tick
 * again, and gathers the raised events in a list whose order and fields are then checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Quesadilla.Classes.Events;
using Quesadilla.Classes.Logfile;
using Xunit;

namespace Quesadilla.Tests
{
    public class LogWatcherTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public LogWatcherTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void ReportsOpenAndNewLogsOfItsChannelAndParsesTheAddedLines()
        {
            var open = Path.Combine(_folder, "Delve_20261214_100000_1.txt");
            TestUi.WriteLog(open, "Pilot One", "Old Scout > 1DQ1-A old news");
            TestUi.WriteLog(Path.Combine(_folder, "Querious_20261214_100000_1.txt"), "Pilot Three", "Scout > Y-MPWL red");
            // The channel is given in lower case, yet the Delve log is found because names are
            // matched by prefix without regard to case. The Querious log never matches.
            var watcher = new LogWatcher("delve", LogFileType.Chat, _folder);
            var events = new List<ProcessNewDataEventArgs>();
            watcher.ProcessNewData += (sender, e) => events.Add(e);
            watcher.StartWatch();
            watcher.Tick();

            // Single holds because StartWatch put the chat log's read position at its end, so its
            // old line is skipped and only the opened event comes.
            var opened = events.Single();
            Assert.Equal("delve", opened.LogPrefix);
            Assert.Equal(LogEntryType.OpenChatLogEvent, opened.LogEntry.EntryType);
            Assert.Equal("Pilot One", opened.LogEntry.CharacterName);
            Assert.Equal("Delve_20261214_100000_1.txt", opened.LogEntry.FileName);

            events.Clear();
            // This log appears after StartWatch, so Tick reports it as new rather than opened.
            TestUi.WriteLog(Path.Combine(_folder, "delve_20261214_100500_2.txt"), "Pilot Two");
            TestUi.AppendLog(open, "Scout Two > PUIG-F  3x red");
            // The line is written as UTF-16 little endian with no byte order mark, which is the
            // encoding the watcher reads. It has no " > " in it, so its ParseSuccess is false.
            File.AppendAllText(open, "a line out of the format\r\n", new UnicodeEncoding(false, false));
            watcher.Tick();

            var added = events.Select(o => o.LogEntry).ToList();
            Assert.Equal("Pilot Two", added.Single(o => o.EntryType == LogEntryType.NewChatLogEvent).CharacterName);
            var lines = added.Where(o => o.FileName == "Delve_20261214_100000_1.txt").ToList();
            Assert.Equal(2, lines.Count);
            Assert.True(lines[0].ParseSuccess);
            Assert.Equal(LogEntryType.ChatEvent, lines[0].EntryType);
            Assert.Equal(LogFileType.Chat, lines[0].LogType);
            Assert.Equal("Pilot One", lines[0].CharacterName);
            Assert.Equal("Scout Two", lines[0].PlayerName);
            Assert.Equal("PUIG-F  3x red", lines[0].LineContent);
            Assert.True((DateTime.Now - lines[0].TimeAdded).TotalSeconds < 5);
            Assert.False(lines[1].ParseSuccess);
        }

        [Fact]
        public void LocalLogsReportSystemChangesFromTheirStartAndTheChatServerDownAndUp()
        {
            var local = Path.Combine(_folder, "Local_20261214_100000_1.txt");
            // The delve log's line is never read, because a null channel watches only the files
            // that start with Local_.
            TestUi.WriteLog(local, "Pilot One", "EVE System > Channel changed to Local : 8QT-H4", "EVE System > Channel changed to Local : PUIG-F");
            TestUi.WriteLog(Path.Combine(_folder, "delve_20261214_100000_1.txt"), "Pilot One", "EVE System > Channel changed to Local : Sakht");
            var watcher = new LogWatcher(null, LogFileType.Local, _folder);
            var events = new List<string>();
            watcher.SystemChange += (sender, e) => events.Add(e.CharName + " in " + e.SystemName);
            watcher.ChatServerChange += (sender, e) => events.Add(e.CharName + (e.ChatServerUp ? " up" : " down"));
            watcher.StartWatch();
            // A Local log is read from its start, so this first Tick already reports both systems
            // in the file.
            watcher.Tick();
            TestUi.AppendLog(local, "EVE System > Connection to chat server lost", "EVE System > Channel changed to Local : 1DQ1-A");
            watcher.Tick();

            // Down comes when the lost-connection line is read. Up comes before the next line's
            // own system change, because any later line of that log first clears its down state.
            Assert.Equal(new[] { "Pilot One in 8QT-H4", "Pilot One in PUIG-F", "Pilot One down", "Pilot One up", "Pilot One in 1DQ1-A" }, events);
        }
    }
}
