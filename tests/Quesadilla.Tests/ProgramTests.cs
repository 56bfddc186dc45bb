/*
 * Runs the main window end to end. Each test routes Serilog to the WinForms log controls and
 * closes popups left over from earlier tests. Intel and Local logs go into the game's Chatlogs
 * folder under names unique to the run, and finally blocks remove them. Results are read from what
 * a user would see: the log control's text, the open popups' AlertText and the alertsOutstanding
 * label. PumpUntil with a false condition just lets a fixed time pass.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quesadilla.Classes.Configuration;
using Serilog;
using Serilog.Sinks.WinForms;
using Xunit;

namespace Quesadilla.Tests
{
    /// <summary>
    /// The main window as Program.Main opens it, in a folder with the shipped settings and map.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// This is the path LogWatcher falls back to for an empty folder, so the window under test
        /// picks up the logs written here.
        /// </summary>
        private static readonly string GameLogs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "EVE", "logs", "Chatlogs");

        public ProgramTests()
        {
            // This is the same logger Program.Main sets up, so log events reach the window's log
            // control and LogPanel can read them.
            Log.Logger = new LoggerConfiguration().MinimumLevel.Debug().WriteTo.WinForms().CreateLogger();
            // Popups left open by an earlier test would otherwise be counted by PopupTexts.
            foreach (var popup in Application.OpenForms.OfType<QuesadillaAlertPopup>().ToList())
                popup.Close();
        }

        private static string LogPanel(Form window)
        {
            return window.Controls.OfType<RichTextBoxLogControl>().Single().Text;
        }

        private static string[] PopupTexts()
        {
            return Application.OpenForms.OfType<QuesadillaAlertPopup>().Select(o => o.Controls["AlertText"].Text).ToArray();
        }

        [Fact]
        public void StartsFromTheShippedFilesAndKeepsTheWindowsPlaceAcrossAClose()
        {
            using (new TestUi.DataFolder())
            {
                var window = new Quesadilla();
                window.Show();
                TestUi.PumpUntil(() => false, 0.5);
                // The place and size come from the settings in the data folder; 600 by 365 is also
                // Config's default WindowSize.
                Assert.Equal(new Point(100, 100), window.Location);
                Assert.Equal(new Size(600, 365), window.Size);

                window.Location = new Point(150, 160);
                window.Size = new Size(640, 400);
                window.TopMost = true;
                // Closing saves the window's place to the settings file. The next window then
                // shows that its size and TopMost were kept as well.
                window.Close();
                Assert.Equal(new Point(150, 160), Config.Load("Quesadilla.config.json").InitialPosition);

                var next = new Quesadilla();
                next.Show();
                TestUi.PumpUntil(() => false, 0.5);
                Assert.Equal(new Point(150, 160), next.Location);
                Assert.Equal(new Size(640, 400), next.Size);
                Assert.True(next.TopMost);
                next.Close();
            }
        }

        /// <summary>
        /// Puts Pilot Test in 8QT-H4 by a Local log, opens an intel log of the channel that holds an
        /// old report, starts the main window with the shipped settings as configure changes them,
        /// and runs the test on the window and the intel log; then removes both logs.
        /// </summary>
        private static void WithMainWindow(string channel, Action<Config> configure, Action<Form, string> test)
        {
            // The name is the channel, an underscore, then a stamp ending in a GUID. The prefix is
            // what the watcher matches on, and the GUID keeps these logs apart from any other
            // run's.
            var stamp = DateTime.Now.ToString("yyyyMMdd_HHmmss_") + Guid.NewGuid().ToString("N");
            var intel = Path.Combine(GameLogs, channel + "_" + stamp + ".txt");
            var local = Path.Combine(GameLogs, "Local_" + stamp + ".txt");
            Directory.CreateDirectory(GameLogs);
            // A Local log is read from its start, so this line puts the character in 8QT-H4 as
            // soon as the window begins watching.
            TestUi.WriteLog(local, "Pilot Test", "EVE System > Channel changed to Local : 8QT-H4");
            // This report is in the intel log before the window starts, so it is skipped and must
            // raise no alert.
            TestUi.WriteLog(intel, "Pilot Test", "Old Scout > PUIG-F old news");
            try
            {
                using (new TestUi.DataFolder())
                {
                    var config = Config.Load("Quesadilla.config.json");
                    configure(config);
                    config.Save("Quesadilla.config.json");
                    var window = new Quesadilla();
                    window.Show();
                    // Waiting for the system change means that rules measuring from the character
                    // have a system to measure from when the test runs.
                    Assert.True(TestUi.PumpUntil(() => LogPanel(window).Contains("System Change: Pilot Test (8QT-H4)"), 5));
                    test(window, intel);
                    window.Close();
                }
            }
            finally
            {
                File.Delete(intel);
                File.Delete(local);
            }
        }

        [Fact]
        public void AnIntelLineNamingASystemInRangeOfHomeRaisesOnePopupAndCountsIt()
        {
            WithMainWindow("delve", config => config.ExpireAlertSeconds = 1, (window, intel) =>
            {
                // The window's log names the channel prefix and the listener of the opened intel
                // log.
                Assert.Contains("delve > Chat log opened: (Pilot Test)", LogPanel(window));

                // The ignored line and the game's own line name PUIG-F too, and a second report
                // waits behind the first.
                TestUi.AppendLog(intel, "Scout > status? puig-f", "EVE System > PUIG-F", "Scout > puig-f 3x red", "Scout > PUIG-F +1");
                // While the first popup shows, alertsOutstanding reads 1.
                Assert.True(TestUi.PumpUntil(() => PopupTexts().Length > 0, 5));
                Assert.Equal("1", window.Controls["alertsOutstanding"].Text);
                TestUi.PumpUntil(() => false, 0.5);
                Assert.Equal(new[] { "2 jumps from 1DQ1-A to PUIG-F: Scout > puig-f 3x red" }, PopupTexts());
                // With ExpireAlertSeconds at 1, the count is expected to empty within three
                // seconds.
                Assert.True(TestUi.PumpUntil(() => window.Controls["alertsOutstanding"].Text == "", 3));
            });
        }

        [Fact]
        public void RangeRulesMeasureFromASystemOrFromCharacters()
        {
            WithMainWindow("izakbar", config =>
            {
                config.IgnoreAsTooManyJumps = 4;
                config.ignoreSystems.Add(30004770);
                // There are five rules: within one jump of 0SHT-A, the test character at exactly
                // zero jumps, a second character with no jump test, any character more than two
                // jumps away, and a disabled Home rule that must never fire.
                config.AlertConfiguration = new[]
                {
                    new AlertConfig { Enabled = true, AlertRangeType = AlertConfigRangeType.System, TriggerText = "0SHT-A", Jumps1Comparison = AlertConfigJumpsComparison.LessThanEqual, Jumps1Number = 1, TextDisplay = "S {jumps} {fromsystem}>{tosystem}" },
                    new AlertConfig { Enabled = true, AlertRangeType = AlertConfigRangeType.OneCharacter, TriggerText = "Pilot Test", Jumps1Comparison = AlertConfigJumpsComparison.Equal, Jumps1Number = 0, TextDisplay = "O {character} {jumps}" },
                    new AlertConfig { Enabled = true, AlertRangeType = AlertConfigRangeType.OneCharacter, TriggerText = "Pilot Two", TextDisplay = "O {character} {jumps}" },
                    new AlertConfig { Enabled = true, AlertRangeType = AlertConfigRangeType.AllCharacters, Jumps1Comparison = AlertConfigJumpsComparison.GreaterThan, Jumps1Number = 2, TextDisplay = "A {character} {route}" },
                    new AlertConfig { Enabled = false, AlertRangeType = AlertConfigRangeType.Home, TextDisplay = "disabled" }
                }.ToList();
            }, (window, intel) =>
            {
                // Pilot Two has an intel log but no Local one, so no system to measure from.
                var second = intel.Replace(".txt", "_2.txt");
                TestUi.WriteLog(second, "Pilot Two");
                try
                {
                    // Waits until the window has taken in the second log's listener before the
                    // intel lines are added.
                    Assert.True(TestUi.PumpUntil(() => LogPanel(window).Contains("New character found: Pilot Two"), 5));

                    // Y-MPWL is a jump from 0SHT-A, J5A-IX three from the character and 8QT-H4 its
                    // own system; Poitot is four jumps away, too many, and Sakht is ignored.
                    TestUi.AppendLog(intel, "Scout > Y-MPWL", "Scout > J5A-IX", "Scout > 8QT-H4", "Scout > Poitot", "Scout > Sakht");
                    Assert.True(TestUi.PumpUntil(() => PopupTexts().Length == 3, 5));
                    TestUi.PumpUntil(() => false, 0.5);
                    // One popup comes for each line, in line order. Y-MPWL passes the System rule
                    // with 1 jump. J5A-IX passes the AllCharacters rule because 3 is greater than
                    // 2, and its route lists four systems for three jumps. 8QT-H4 passes the
                    // zero-jump rule.
                    Assert.Equal(new[] { "S 1 0SHT-A>Y-MPWL", "A Pilot Test 8QT-H4 -> 1DQ1-A -> T5ZI-S -> J5A-IX", "O Pilot Test 0" }, PopupTexts());
                }
                finally
                {
                    File.Delete(second);
                }
            });
        }

        [Fact]
        public void JumpTestsCompareWithTheirNumberAndNoneAlwaysPasses()
        {
            // None passes whatever the number, even null, while LessThan with a null number fails.
            Assert.True(Quesadilla.CompareJumps(7, AlertConfigJumpsComparison.None, null));
            Assert.False(Quesadilla.CompareJumps(7, AlertConfigJumpsComparison.LessThan, null));
            Assert.True(Quesadilla.CompareJumps(3, AlertConfigJumpsComparison.Equal, 3));
            Assert.False(Quesadilla.CompareJumps(4, AlertConfigJumpsComparison.Equal, 3));
            Assert.True(Quesadilla.CompareJumps(2, AlertConfigJumpsComparison.LessThan, 3));
            // Each pair sets 3 as the threshold and tests the value on the boundary and just past
            // it.
            Assert.False(Quesadilla.CompareJumps(3, AlertConfigJumpsComparison.LessThan, 3));
            Assert.True(Quesadilla.CompareJumps(3, AlertConfigJumpsComparison.LessThanEqual, 3));
            Assert.False(Quesadilla.CompareJumps(4, AlertConfigJumpsComparison.LessThanEqual, 3));
            Assert.True(Quesadilla.CompareJumps(4, AlertConfigJumpsComparison.GreaterThan, 3));
            Assert.False(Quesadilla.CompareJumps(3, AlertConfigJumpsComparison.GreaterThan, 3));
            Assert.True(Quesadilla.CompareJumps(3, AlertConfigJumpsComparison.GreaterThanEqual, 3));
            Assert.False(Quesadilla.CompareJumps(2, AlertConfigJumpsComparison.GreaterThanEqual, 3));
        }

        [Fact]
        public void AlertSoundsAreBuiltInOrWavFiles()
        {
            using (new TestUi.DataFolder())
            using (var window = new Quesadilla())
            {
                // LoadSoundFromFile is not public, so the test reaches it through reflection.
                var loadSound = typeof(Quesadilla).GetMethod("LoadSoundFromFile", BindingFlags.NonPublic | BindingFlags.Instance);
                using (var file = File.Create("own.wav"))
                    Properties.Resources.Whistle.CopyTo(file);

                Assert.NotNull(loadSound.Invoke(window, new object[] { "Coin.wav" }));
                Assert.NotNull(loadSound.Invoke(window, new object[] { "own.wav" }));
                // A name that is neither built in nor a file gives null rather than an exception.
                Assert.Null(loadSound.Invoke(window, new object[] { "no-such-sound.wav" }));
            }
        }
    }
}
