/*
 * Round-trips the settings through a file: loading from a path with no file gives the defaults,
 * then changed fields, an ignore pattern, an ignored system id and one alert rule are saved, read
 * back and compared.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Quesadilla.Classes.Configuration;
using Xunit;

namespace Quesadilla.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SaveWritesWhatLoadReadsAndAMissingFileGivesTheDefaults()
        {
            var fileName = Path.GetTempFileName();
            // GetTempFileName creates the file, so deleting it leaves a fresh name with nothing
            // behind it, which is the missing-file case Load must handle.
            File.Delete(fileName);
            var config = Config.Load(fileName);
            Assert.Equal(5, config.AlertPopupSeconds);
            Assert.Empty(config.AlertConfiguration);

            config.HomeSystem = "Sakht";
            config.InitialPosition = new Point(-5, 7);
            config.StayOnTop = true;
            config.AlertPopupLocation = PopupLocationType.BottomLeft;
            // The pattern is case-insensitive, so the match against "CLR" below passes only if
            // that option survives saving and loading.
            config.ignoreStrings.Add(new Regex("clr", RegexOptions.IgnoreCase));
            config.ignoreSystems.Add(30004770);
            config.AlertConfiguration.Add(new AlertConfig { Enabled = true, AlertRangeType = AlertConfigRangeType.OneCharacter, Jumps1Comparison = AlertConfigJumpsComparison.LessThan, Jumps1Number = 3, TriggerText = "Pilot One" });
            config.Save(fileName);
            var loaded = Config.Load(fileName);
            // The file is removed before the asserts, so a failing assertion does not leave it in
            // the temp folder.
            File.Delete(fileName);

            Assert.Equal("Sakht", loaded.HomeSystem);
            Assert.Equal(new Point(-5, 7), loaded.InitialPosition);
            Assert.True(loaded.StayOnTop);
            Assert.Equal(PopupLocationType.BottomLeft, loaded.AlertPopupLocation);
            Assert.Matches(loaded.ignoreStrings.Single(), "CLR");
            Assert.Equal(30004770, loaded.ignoreSystems.Single());
            var alert = loaded.AlertConfiguration.Single();
            Assert.Equal(AlertConfigRangeType.OneCharacter, alert.AlertRangeType);
            Assert.Equal(AlertConfigJumpsComparison.LessThan, alert.Jumps1Comparison);
            Assert.Equal(3, alert.Jumps1Number);
            // Only Jumps1Number was set, so the second limit must come back null rather than zero.
            Assert.Null(alert.Jumps2Number);
            Assert.Equal("Pilot One", alert.TriggerText);
        }
    }
}
