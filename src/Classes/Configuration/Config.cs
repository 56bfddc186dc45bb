using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Quesadilla.Classes.Configuration
{
    /// <summary>
    /// The settings file: the home system, the window, the alert popup and the alert rules.
    /// </summary>
    public class Config
    {
        /// <summary>
        /// A name from the systems file.
        /// </summary>
        public string HomeSystem { get; set; }
        public Point InitialPosition { get; set; }
        /// <summary>
        /// The window's width in X and height in Y.
        /// </summary>
        public Point WindowSize { get; set; } = new Point(600, 365);
        public bool StayOnTop { get; set; }
        public int AlertPopupSeconds { get; set; } = 5;
        /// <summary>
        /// Percentages: the popup fades in to AlertPopupOpacity by AlertPopupOpacityStep a tick.
        /// </summary>
        public int AlertPopupOpacity { get; set; } = 90;
        public int AlertPopupOpacityStep { get; set; } = 10;
        public PopupLocationType AlertPopupLocation { get; set; }
        /// <summary>
        /// A built-in background name such as background1.png, or an image file's path.
        /// </summary>
        public string AlertPopupBackground { get; set; } = "background1.png";
        public int ExpireAlertSeconds { get; set; } = 60;
        /// <summary>
        /// Routes of this many jumps or more never raise an alert.
        /// </summary>
        public int IgnoreAsTooManyJumps { get; set; } = 10;
        /// <summary>
        /// Intel lines that match one of these get no system matches.
        /// </summary>
        public List<Regex> ignoreStrings { get; set; } = new List<Regex>();
        /// <summary>
        /// System ids that are never matched in intel lines.
        /// </summary>
        public List<int> ignoreSystems { get; set; } = new List<int>();
        public List<AlertConfig> AlertConfiguration { get; set; } = new List<AlertConfig>();

        /// <summary>
        /// A missing file gives the defaults.
        /// </summary>
        public static Config Load(string fileName)
        {
            if (!File.Exists(fileName))
                return new Config();
            return JsonConvert.DeserializeObject<Config>(File.ReadAllText(fileName));
        }

        public void Save(string fileName)
        {
            File.WriteAllText(fileName, JsonConvert.SerializeObject(this, Formatting.Indented, new StringEnumConverter()));
        }
    }
}
