/*
 * Checks QuesadillaAlertPopup: the text it shows for an alert, where it places itself, its
 * fade-in, how it closes by itself and where its background comes from. TestUi.PumpUntil keeps the
 * message loop running, so the fade and the close can happen while the test waits.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Quesadilla.Classes.Configuration;
using Quesadilla.Classes.Logfile;
using Quesadilla.Classes.Queues;
using Quesadilla.Classes.SolarSystems;
using Xunit;

namespace Quesadilla.Tests
{
    public class PopupTests
    {
        /// <summary>
        /// All tests share this one alert: a route of three system ids ending at PUIG-F, a context
        /// system and the intel line as it was written.
        /// </summary>
        private static readonly AlertQueueItem Alert = new AlertQueueItem
        {
            AlertText = "2 jumps from 1DQ1-A to PUIG-F",
            Path = new PathInfo { PathSystems = new List<int> { 30004759, 30004760, 30004763 }, ToSystemName = "PUIG-F" },
            Context = "1DQ1-A",
            Entry = new LogEntry { LineContent = "puig-f 3x red" }
        };

        [Fact]
        public void ShowsTheAlertInItsPlaceFadesInAndClosesByItself()
        {
            var popup = new QuesadillaAlertPopup(Alert, 1, 90, 10, PopupLocationType.BottomRight, "background2.jpg");
            popup.Show();

            Assert.Equal("2 jumps from 1DQ1-A to PUIG-F", popup.Controls["AlertText"].Text);
            Assert.Equal("PUIG-F", popup.Controls["SystemName"].Text);
            Assert.Equal("2 jumps-> 1DQ1-A", popup.Controls["ContextInfo"].Text);
            Assert.Equal("puig-f 3x red", popup.Controls["IntelLine"].Text);
            Assert.NotNull(popup.BackgroundImage);
            var area = Screen.FromControl(popup).WorkingArea;
            // BottomRight puts the popup flush with the lower right corner of its screen's working
            // area, which leaves out the taskbar.
            Assert.Equal(new Point(area.Right - popup.Width, area.Bottom - popup.Height), popup.Location);
            // Opacity is a fraction from 0 to 1, so 0.9 is the 90 percent passed in.
            Assert.True(TestUi.PumpUntil(() => popup.Opacity >= 0.9, 2));
            Assert.True(TestUi.PumpUntil(() => popup.IsDisposed, 4));

            // A fade-in that outlasts the display time stops and fades out from where it is.
            var slow = new QuesadillaAlertPopup(Alert, 1, 90, 1, PopupLocationType.Center, "");
            slow.Show();
            Assert.True(TestUi.PumpUntil(() => slow.IsDisposed, 4));
        }

        [Fact]
        public void TakesItsBackgroundFromAFileOrGoesWithout()
        {
            var fileName = Path.GetTempFileName();
            // The image is 4 by 4, so its size shows that the background was read from this path.
            new Bitmap(4, 4).Save(fileName);

            using (var fromFile = new QuesadillaAlertPopup(Alert, 1, 90, 10, PopupLocationType.Center, fileName))
            using (var missing = new QuesadillaAlertPopup(Alert, 1, 90, 10, PopupLocationType.Center, "no-such-background.png"))
            {
                Assert.Equal(new Size(4, 4), fromFile.BackgroundImage.Size);
                // A name that is neither built in nor a file gives no background instead of an
                // error.
                Assert.Null(missing.BackgroundImage);
            }
        }
    }
}
