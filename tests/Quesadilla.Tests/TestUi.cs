using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The tests share the working folder, the game's log folder and the open forms.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quesadilla.Tests
{
    /// <summary>
    /// Runs the forms' message loop, and writes game logs and working folders for the tests.
    /// </summary>
    internal static class TestUi
    {
        internal static bool PumpUntil(Func<bool> condition, double seconds)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed.TotalSeconds > seconds)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// Writes a chat log as the game does: UTF-16 with a byte order mark, a header naming
        /// the listener, then the lines.
        /// </summary>
        internal static void WriteLog(string fileName, string listener, params string[] lines)
        {
            File.WriteAllText(fileName, "\r\n        ---------------\r\n\r\n          Channel Name:    test\r\n          Listener:        " + listener
                + "\r\n          Session started: 2026.12.14 10:00:00\r\n        ---------------\r\n\r\n", Encoding.Unicode);
            AppendLog(fileName, lines);
        }

        /// <summary>
        /// Appends lines of the form "[ time ] Sender > text" to a log.
        /// </summary>
        internal static void AppendLog(string fileName, params string[] lines)
        {
            var time = DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss");
            File.AppendAllText(fileName, string.Concat(lines.Select(o => "[ " + time + " ] " + o + "\r\n")), new UnicodeEncoding(false, false));
        }

        /// <summary>
        /// A new folder, made the working folder, with the settings file and the star map that
        /// ship with the program.
        /// </summary>
        internal sealed class DataFolder : IDisposable
        {
            private readonly string _previous = Environment.CurrentDirectory;
            public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString());

            public DataFolder()
            {
                Directory.CreateDirectory(Path);
                foreach (var name in new[] { "Quesadilla.config.json", "Quesadilla.Systems.Json" })
                    File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), System.IO.Path.Combine(Path, name));
                Environment.CurrentDirectory = Path;
            }

            public void Dispose()
            {
                Environment.CurrentDirectory = _previous;
                Directory.Delete(Path, true);
            }
        }
    }
}
