/*
 * Shows one alert in an always-on-top popup that fades in, stays for a set time and fades out. The
 * constructor fills the labels from the alert item, picks a background and places the window
 * against the screen's working area. On load, the fade-in timer raises opacity to the target while
 * the alert timer counts down. When that timer fires, or the form is clicked, the fade-out timer
 * lowers opacity and closes the form once it reaches zero.
 */
using Quesadilla.Classes.Configuration;
using Quesadilla.Classes.Queues;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Quesadilla
{
    public partial class QuesadillaAlertPopup : Form
    {
        private AlertQueueItem _alert;
        private int _seconds;
        /// <summary>
        /// Target opacity as a percentage; the fade-in stops once Opacity reaches this value
        /// divided by 100.
        /// </summary>
        private int _opacity;
        /// <summary>
        /// Percentage points added or removed on each 75 ms fade tick.
        /// </summary>
        private int _opacitystep;
        private PopupLocationType _location;

        public QuesadillaAlertPopup(AlertQueueItem alert, int seconds, int opacity, int opacitystep, PopupLocationType location, string background)
        {
            InitializeComponent();

            this._alert = alert;
            this._seconds = seconds;
            this._opacity = opacity;
            this._opacitystep = opacitystep;

            Opacity = 0;
            AlertText.Text = _alert.AlertText;
            SystemName.Text = _alert.Path.ToSystemName;
            // Builds text such as "1 jump-> ctx" or "3 jumps-> ctx", adding the plural "s" for any
            // count other than one.
            ContextInfo.Text = _alert.Path.TotalJumps + " jump" + (_alert.Path.TotalJumps == 1 ? "" : "s") + "-> " + _alert.Context;
            IntelLine.Text = _alert.Entry.LineContent;
            // A null result clears the designer's default background.
            this.BackgroundImage = LoadImageFromFile(background);

            // Get the screen information.
            Screen screen = Screen.FromControl(this);

            // Set the form's position based on the selected location.
            switch (location)
            {
                case PopupLocationType.TopLeft:
                    this.Location = new Point(screen.WorkingArea.Left, screen.WorkingArea.Top);
                    break;
                case PopupLocationType.TopRight:
                    // Right-hand positions subtract the window's width, and bottom positions
                    // subtract its height, so the whole popup stays inside the working area.
                    this.Location = new Point(screen.WorkingArea.Right - this.Width, screen.WorkingArea.Top);
                    break;
                case PopupLocationType.BottomLeft:
                    this.Location = new Point(screen.WorkingArea.Left, screen.WorkingArea.Bottom - this.Height);
                    break;
                case PopupLocationType.BottomRight:
                    this.Location = new Point(screen.WorkingArea.Right - this.Width, screen.WorkingArea.Bottom - this.Height);
                    break;
                case PopupLocationType.Center:
                default:
                    this.Location = new Point(screen.WorkingArea.Right / 2 - this.Width / 2, screen.WorkingArea.Bottom / 2 - this.Height / 2);
                    break;
            }
        }

        private Image LoadImageFromFile(string fileName)
        {
            Bitmap imageResource = null;
            
            // Known names map to embedded resources; any other value is treated as a file path.
            switch (fileName)
            {
                case "background1.png":
                    imageResource = Properties.Resources.background1;
                    break;
                case "background2.jpg":
                    imageResource = Properties.Resources.background2;
                    break;
                case "background3.png":
                    imageResource = Properties.Resources.background3;
                    break;
                case "background4.png":
                    imageResource = Properties.Resources.background4;
                    break;
                case "background5.jpg":
                    imageResource = Properties.Resources.background5;
                    break;           
            }
            if (imageResource != null)
            {
                return imageResource;
            }
            else if (File.Exists(fileName))
            {
                // Image.FromFile keeps the file locked for as long as the image exists, so the
                // popup gets a copy and the file is released at once.
                using (Image image = Image.FromFile(fileName))
                    return new Bitmap(image);
            }

            // Reached when the name is neither a known resource nor an existing file.
            return null;
        }
        private void QuesadillaAlertPopup_Load(object sender, EventArgs e)
        {
            this.Visible = true;
            this.Opacity = 0;
            // Seconds are turned into the timer's millisecond interval. A WinForms timer rejects
            // an interval of zero or less, so seconds must be at least 1.
            this.timerAlertWindow.Interval = _seconds * 1000;
            this.timerAlertWindow.Enabled = true;
            this.timerOpacityOpen.Enabled = true;

        }

        private void CloseWindow()
        {
            // This can start while the fade-in is still running, so the fade-in stops here and
            // the fade-out starts from the current opacity. Calling it again, from a click or the
            // alert timer, only re-enables a timer that is already running.
            this.timerOpacityOpen.Enabled = false;
            this.timerOpacityClose.Enabled = true;
        }

        private void timerAlertWindow_Tick(object sender, EventArgs e)
        {
            CloseWindow();
        }

        private void timerOpacityOpen_Tick(object sender, EventArgs e)
        {
            // Example: with a step of 25 and a target of 75, opacity goes 0.25, 0.5, 0.75, and the
            // timer stops after three ticks, about 225 ms.
            Opacity = Opacity + (double)_opacitystep / 100;

            if (Opacity >= (double)this._opacity / 100)
            {
                timerOpacityOpen.Enabled = false;
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void QuesadillaAlertPopup_Click(object sender, EventArgs e)
        {
            CloseWindow();
        }

        private void timerOpacityClose_Tick(object sender, EventArgs e)
        {
            // The form keeps opacity within 0 to 1, so a step that would go below zero stops at 0
            // and the check below still closes the window.
            Opacity = Opacity - (double)_opacitystep / 100;

            if (Opacity <= 0)
            {
                Close();
            }
        }
    }
}
