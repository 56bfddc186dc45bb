/*
 * Turns chat and local log activity into on-screen alerts for solar systems near home, near a
 * named system or near tracked characters. Log watchers are created and started in the
 * constructor, and the form timer drives them by calling each watcher's Tick. Chat lines arrive
 * through logFile_ProcessNewData, which finds system names, measures jump distances with the solar
 * system manager and queues matching alerts into NewAlerts. Local log events update CharacterList
 * with each character's current system, which the per-character range alerts depend on. The same
 * timer later shows queued alerts one at a time, plays their sound and expires them from
 * ActiveAlerts.
 */
using Quesadilla.Classes;
using Quesadilla.Classes.Configuration;
using Quesadilla.Classes.Events;
using Quesadilla.Classes.Logfile;
using Quesadilla.Classes.Queues;
using Quesadilla.Classes.SolarSystems;
using Quesadilla.Properties;
using Serilog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using Serilog.Sinks.WinForms;

namespace Quesadilla
{
    public partial class Quesadilla : Form
    {
        private System.Windows.Forms.Timer mainTimer;
        private RichTextBoxLogControl richTextBoxLogControl1;
        private JsonLogTextBox jsonLogTextBox1;
        private TextBox alertsOutstanding;
        /// <summary>
        /// Characters seen in logs. LocationId stays unset (not above zero) until a local system
        /// change is seen, and every distance check skips such characters.
        /// </summary>
        public List<Character> CharacterList { get; set; }
        /// <summary>
        /// Every parsed chat entry that reaches the system-matching step is queued here, tagged
        /// with the system IDs it matched.
        /// </summary>
        private readonly Queue<LogEntry> _newIntelQueue = new Queue<LogEntry>();
        private readonly SolarSystemManager _solarSystems = new SolarSystemManager();
        /// <summary>
        /// Replaced in the constructor by the settings loaded from configuration_filename, and
        /// written back to that file when the form closes.
        /// </summary>
        private Config Configuration = new Config();
        private List<LogWatcher> watchers = new List<LogWatcher>();
        /// <summary>
        /// Alerts waiting to be shown; the timer takes at most one per tick, and EnqueueAlert keeps
        /// at most one pending alert per destination system.
        /// </summary>
        private Queue<AlertQueueItem> NewAlerts = new Queue<AlertQueueItem>();
        /// <summary>
        /// Alerts already shown, oldest first, kept so their count can be displayed until they
        /// expire.
        /// </summary>
        private Queue<AlertQueueItem> ActiveAlerts= new Queue<AlertQueueItem>();
        private string configuration_filename = "Quesadilla.config.json";
        public bool AlertShowing = false;

        /// <summary>
        /// Settings must load before the solar system data, because the home system ID is looked up
        /// by the configured home system name.
        /// </summary>
        public Quesadilla()
        {
            InitializeComponent();

            Configuration = Config.Load(configuration_filename);

            // InitializeComponent enables the timer, so it is turned off here and switched back on
            // only after every watcher has been created, subscribed and started.
            mainTimer.Enabled = false;
            CharacterList = new List<Character>();
            _solarSystems.ReadSolarSystems("Quesadilla.Systems.Json");
            _solarSystems.HomeSolarSystemID = _solarSystems.Names[Configuration.HomeSystem];

            // Three chat watchers, each given a name string, plus one local watcher given null;
            // only the local one reports system and chat server changes.
            watchers.Add(new LogWatcher("izakbar", LogFileType.Chat, ""));
            watchers.Add(new LogWatcher("querious", LogFileType.Chat, ""));
            watchers.Add(new LogWatcher("delve", LogFileType.Chat, ""));
            watchers.Add(new LogWatcher(null, LogFileType.Local, ""));

            // Local watchers feed character locations while chat watchers feed intel lines, so
            // each kind subscribes to different events.
            foreach (LogWatcher tempLogWatcher in watchers)
            {
                if (tempLogWatcher._logFileType == LogFileType.Local)
                {
                    tempLogWatcher.SystemChange += _localWatcher_SystemChange;
                    tempLogWatcher.ChatServerChange += _localWatcher_ChatServerChange;
                }
                else
                {
                    tempLogWatcher.ProcessNewData += logFile_ProcessNewData;
                    tempLogWatcher.ProcessCombat += logFile_ProcessCombat;
                }
            }

            // Subscriptions are done in a separate earlier loop so no watcher starts before all
            // handlers are attached.
            foreach (LogWatcher tempLogWatcher in watchers)
            {
                tempLogWatcher.StartWatch();
            }
            mainTimer.Enabled = true;

        }

        /// <summary>
        /// Restores the saved position, size and stay-on-top flag; width and height are floored at
        /// 100, so a saved size of (50, 300) gives 100 by 300.
        /// </summary>
        private void Quesadilla_Load(object sender, EventArgs e)
        {
            Location = Configuration.InitialPosition;
            TopMost = Configuration.StayOnTop;
            Width = Configuration.WindowSize.X >= 100 ? Configuration.WindowSize.X : 100;
            Height = Configuration.WindowSize.Y >= 100 ? Configuration.WindowSize.Y : 100;
        }

        /// <summary>
        /// Resolves a sound by name: a known name maps to an embedded resource, otherwise the name
        /// is tried as a path on disk. Returns null for an unknown name with no such file, or when
        /// loading from the file throws.
        /// </summary>
        private SoundPlayer LoadSoundFromFile(string fileName)
        {
            Stream stream = null;
            switch (fileName)
            {
                case "KamekLaugh.wav":
                    stream = Resources.KamekLaugh;
                    break;
                case "xylophone.wav":
                    stream = Resources.xylophone;
                    break;
                case "modsinglenote.wav":
                    stream = Resources.modsinglenote;
                    break;
                case "flute.wav":
                    stream = Resources.flute;
                    break;
                case "violin.wav":
                    stream = Resources.violin;
                    break;
                case "trumpet.wav":
                    stream = Resources.trumpet;
                    break;
                case "tuba.wav":
                    stream = Resources.tuba;
                    break;
                case "harpsichord.wav":
                    stream = Resources.harpsichord;
                    break;
                case "Boo2.wav":
                    stream = Resources.Boo2;
                    break;
                case "oldtrombone.wav":
                    stream = Resources.oldtrombone;
                    break;
                case "1up1.wav":
                    stream = Resources._1up1;
                    break;
                case "RedCoin3.wav":
                    stream = Resources.RedCoin3;
                    break;
                case "RedCoin2.wav":
                    stream = Resources.RedCoin2;
                    break;
                case "StarCoin.wav":
                    stream = Resources.StarCoin;
                    break;
                case "Coin.wav":
                    stream = Resources.Coin;
                    break;
                case "SuitSpin.wav":
                    stream = Resources.SuitSpin;
                    break;
                case "SuitFly.wav":
                    stream = Resources.SuitFly;
                    break;
                case "Powerup.wav":
                    stream = Resources.Powerup;
                    break;
                case "button5.wav":
                    stream = Resources.button5;
                    break;
                case "Whistle.wav":
                    stream = Resources.Whistle;
                    break;
                case "skamos66.wav":
                    stream = Resources.skamos66;
                    break;
            }
            // Embedded resources take priority, so a file on disk with one of the names above is
            // never used.
            if (stream != null)
            {
                var sound = new SoundPlayer(stream);
                sound.Load();
                return sound;
            }
            if (File.Exists(fileName))
            {
                // The file is opened with shared read/write access so a file held open elsewhere
                // can still be read.
                using (FileStream fileStream =
                    new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    try
                    {
                        var sound = new SoundPlayer(fileStream);
                        sound.Load();
                        return sound;
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Runs every 250 ms as set in the designer. Watchers are polled first, so anything they
        /// raise can be queued and shown in the same tick.
        /// </summary>
        private void mainTimer_Tick(object sender, EventArgs e)
        {
            foreach (var tempWatcher in watchers)
            {
                tempWatcher.Tick();
            }

            // Only one new alert is shown per tick; four queued alerts take four ticks, about one
            // second, to all appear.
            if (NewAlerts.Count > 0)
            {
                var alert = NewAlerts.Dequeue();
 
                // Alert text is written at error level so it stands out in the log control.
                Log.Error(alert.AlertText);
                ActiveAlerts.Enqueue(alert);
                // The popup is shown with this form as owner and takes its duration, opacity, fade
                // step, location and background from configuration.
                var alertPopup = new QuesadillaAlertPopup(alert,Configuration.AlertPopupSeconds,Configuration.AlertPopupOpacity,Configuration.AlertPopupOpacityStep,Configuration.AlertPopupLocation,Configuration.AlertPopupBackground);
                alertPopup.Show(this);

                var sound = LoadSoundFromFile(alert.SoundFile);
                if (sound != null) sound.Play();
            }

            // Only the oldest active alert is checked, so at most one alert expires per tick; age
            // is measured from the log entry's TimeAdded, not from when the popup appeared.
            if (ActiveAlerts.Count > 0)
            {
                var alert = ActiveAlerts.First();

               var elapsedSeconds = (DateTime.Now-alert.Entry.TimeAdded).TotalSeconds;
               
                    if (elapsedSeconds > Configuration.ExpireAlertSeconds)
                    {
                        ActiveAlerts.Dequeue();
                    }
                

                // The crimson box shows how many alerts are still active, and is blanked when none
                // remain.
                alertsOutstanding.Text = ActiveAlerts.Count.ToString();
            }
            else
            {
                alertsOutstanding.Text = "";
            }

        }

        /// <summary>
        /// Blank or whitespace names are ignored; the stored name is trimmed.
        /// </summary>
        void AddNewCharacter(string characterName)
        {
            if (characterName.Trim().Length == 0)
                return;

            CharacterList.Add(new Character
            {
                CharacterName = characterName.Trim()
            });
            Log.Information("New character found: " + characterName);
        }
        /// <summary>
        /// A None comparison always passes; any other comparison with no number fails. Example:
        /// jumps 3, LessThanEqual, 5 gives true; jumps 6 with the same rule gives false.
        /// </summary>
        internal static bool CompareJumps(int jumps, AlertConfigJumpsComparison comparison, int? comparisonNumber)
        {
            if (comparison == AlertConfigJumpsComparison.None)
                return true;
            if (!comparisonNumber.HasValue)
                return false;
            switch (comparison)
            {
                case AlertConfigJumpsComparison.Equal:
                    if (jumps == comparisonNumber)
                        return true;
                    break;
                case AlertConfigJumpsComparison.LessThan:
                    if (jumps < comparisonNumber)
                        return true;
                    break;
                case AlertConfigJumpsComparison.LessThanEqual:
                    if (jumps <= comparisonNumber)
                        return true;
                    break;
                case AlertConfigJumpsComparison.GreaterThan:
                    if (jumps > comparisonNumber)
                        return true;
                    break;
                case AlertConfigJumpsComparison.GreaterThanEqual:
                    if (jumps >= comparisonNumber)
                        return true;
                    break;
                default:
                    return false;
            }
            return false;
        }

        /// <summary>
        /// An alert matches only if it is enabled, both jump comparisons pass and the path is
        /// shorter than IgnoreAsTooManyJumps. Example: Jumps1 LessThanEqual 5, Jumps2 None, limit
        /// 20: a 3-jump path matches, a 7-jump path does not.
        /// </summary>
        private bool checkJumpsRange(AlertConfig alert, PathInfo path)
        {
            bool matchedAlert = false;
            if (!alert.Enabled)
                return false;

            matchedAlert = CompareJumps(path.TotalJumps,alert.Jumps1Comparison, alert.Jumps1Number) && CompareJumps(path.TotalJumps,alert.Jumps2Comparison, alert.Jumps2Number) && (path.TotalJumps<Configuration.IgnoreAsTooManyJumps);

            return matchedAlert;
        }

        /// <summary>
        /// Builds a readable route from the path's system IDs in order, such as "A -&gt; B -&gt;
        /// C"; an empty path gives an empty string.
        /// </summary>
        string PathToString(PathInfo path)
        {
            var s = "";
            foreach (var systemId in path.PathSystems)
            {
                if (s.Length > 0) s = s + " -> ";

                s = s + _solarSystems.SolarSystems[systemId].Name;
            }
            return s;
        }


        /// <summary>
        /// Fills the alert's TextDisplay template by replacing each placeholder in turn. Home and
        /// System range alerts pass an empty character name, so {character} becomes empty for them.
        /// </summary>
        string generateAlertText(LogEntry entry, PathInfo path, AlertConfig alert, string characterName)
        {
            string output = alert.TextDisplay;

            output=output.Replace("{jumps}", path.TotalJumps.ToString());
            output = output.Replace("{character}", characterName);
            output = output.Replace("{tosystem}", _solarSystems.SolarSystems[path.ToSystemId].Name);
            output = output.Replace("{fromsystem}", _solarSystems.SolarSystems[path.FromSystemId].Name);
            output = output.Replace("{text}", entry.LineContent);
            output = output.Replace("{reporter}", entry.PlayerName);
            output = output.Replace("{route}", PathToString(path));
            return output;
        }

        /// <summary>
        /// Drops the alert if a pending, not yet shown alert already targets the same destination
        /// system. Once an alert is shown and moved to ActiveAlerts, a new report for that system
        /// can queue again. The route text is filled in here.
        /// </summary>
        void EnqueueAlert(AlertQueueItem alert)
        {
            var alertsForSystem=NewAlerts.Where(o => o.Path.ToSystemId == alert.Path.ToSystemId).ToList();

            if (alertsForSystem.Count == 0 || NewAlerts.Count==0)
            {
                alert.RouteText = PathToString(alert.Path);
                NewAlerts.Enqueue(alert);
            }
        }
        /// <summary>
        /// Entry point for chat watcher data. Log lifecycle events register the character and are
        /// logged; chat lines are scanned for system names, and each match is checked against every
        /// enabled range alert.
        /// </summary>
        private void logFile_ProcessNewData(object sender, ProcessNewDataEventArgs e)
        {
            LogEntry logEntry = e.LogEntry;
            // Lines whose player name is the system sender string are ignored entirely.
            if (logEntry == null || logEntry.PlayerName == "EVE System") return;
            // Any entry that is not a chat line or an unknown event is treated as a log open or
            // new-log notice.
            if (logEntry.EntryType != LogEntryType.ChatEvent && logEntry.EntryType != LogEntryType.UnknownChatLogEvent && logEntry.EntryType != LogEntryType.UnknownGameLogEvent)
            {
                if (!CharacterList.Any(o => o.CharacterName == logEntry.CharacterName)) AddNewCharacter(logEntry.CharacterName);
                switch (logEntry.EntryType)
                {
                    case LogEntryType.OpenChatLogEvent:
                        Log.Debug(e.LogPrefix + " > Chat log opened: (" + logEntry.CharacterName + ") " + logEntry.FileName);
                        break;

                    case LogEntryType.NewChatLogEvent:
                        Log.Debug(e.LogPrefix + " > New chat log detected: (" + logEntry.CharacterName + ") " + logEntry.FileName);
                        break;

                    case LogEntryType.OpenGameLogEvent:
                        Log.Debug(e.LogPrefix + " > Game log opened: (" + logEntry.CharacterName + ") " + logEntry.FileName);
                        break;

                    case LogEntryType.NewGameLogEvent:
                        Log.Debug(e.LogPrefix + " > New game log detected: (" + logEntry.CharacterName + ") " + logEntry.FileName);
                        break;
                }
            }
            else
            {
                // Chat lines that failed to parse are dropped before any system matching.
                if (!logEntry.ParseSuccess) return;

                // A set, so a system named twice in one line is handled once.
                HashSet<int> matchedIds = new HashSet<int>();

                // A line matching any configured ignore pattern gets no system matches, but is
                // still tagged and queued below.
                if (!Configuration.ignoreStrings.Any(ignoreString => ignoreString.IsMatch(logEntry.LineContent)))
                {
                    
                    // Only chat logs are scanned; each system whose name pattern matches the line
                    // is kept unless its ID is in the ignored systems list.
                    if (logEntry.LogType==LogFileType.Chat)
                        foreach (var solarSystem in _solarSystems.SolarSystems.Values.Where(tempSystem => tempSystem.MatchNameRegex(logEntry.LineContent)).Where(tempSystem=> !Configuration.ignoreSystems.Contains(_solarSystems.Names[tempSystem.Name])))
                        {
                            matchedIds.Add(_solarSystems.Names[solarSystem.Name]);
                           
                        }
                    }



                if (matchedIds.Count>0)
                {

                        Log.Information(logEntry.LineContent);
                   
                    

                foreach (int systemId in matchedIds)
                {
                    // The home path is computed once per matched system and reused by every Home
                    // range alert.
                    PathInfo PathFromHomeToToSystem = _solarSystems.FindAndCachePath(_solarSystems.HomeSolarSystemID, systemId);
                    Log.Debug("Jumps from HOME:"+ _solarSystems.SolarSystems[_solarSystems.HomeSolarSystemID].Name+" to " + _solarSystems.SolarSystems[systemId].Name + " is " + PathFromHomeToToSystem.TotalJumps.ToString());
                        // These per-character distances are only logged here; the alert cases
                        // below compute their own paths.
                        foreach (var characterInList in CharacterList.Where(o=> o.LocationId>0))
                        {
                            PathInfo PathFromIntelCharacterToToSystem = _solarSystems.FindAndCachePath(characterInList.LocationId, systemId);
                            Log.Debug("Jumps from " + characterInList.CharacterName + ":" + _solarSystems.SolarSystems[characterInList.LocationId].Name + " to " + _solarSystems.SolarSystems[systemId].Name + " is " + PathFromIntelCharacterToToSystem.TotalJumps.ToString());
                        }
                    
                        // Only enabled Range alerts are evaluated; each is checked against every
                        // matched system.
                        foreach (var alert in Configuration.AlertConfiguration.Where(tempTrigger => tempTrigger.Enabled && tempTrigger.AlertType == AlertConfigType.Range))
                        {
                            bool isWithinJumpRange = false;
                            PathInfo pathToCheck = new PathInfo();
                            string alertText = "";
                            
                            switch (alert.AlertRangeType)
                            {
                                case AlertConfigRangeType.Home:
                                    pathToCheck = PathFromHomeToToSystem;
                                    isWithinJumpRange = checkJumpsRange(alert, pathToCheck);
                                    if (isWithinJumpRange)
                                    {
                                        alertText = generateAlertText(logEntry, pathToCheck, alert, "");
                                        Log.Debug("ALERT - "+alertText);
                                        EnqueueAlert(new AlertQueueItem(){AlertText=alertText,Entry=logEntry,Path=pathToCheck, Context=PathFromHomeToToSystem.FromSystemName, SoundFile=alert.SoundFile});
                                    }
                                    break;
                                case AlertConfigRangeType.System:
                                    // TriggerText holds a system name here, and the path runs from
                                    // that system to the reported one.
                                    pathToCheck = _solarSystems.FindAndCachePath(_solarSystems.Names[alert.TriggerText], systemId);
                                    isWithinJumpRange = checkJumpsRange(alert, pathToCheck);
                                    if (isWithinJumpRange)
                                    {
                                        alertText = generateAlertText(logEntry, pathToCheck, alert, "");
                                        Log.Debug("ALERT - "+alertText);
                                        EnqueueAlert(new AlertQueueItem() { AlertText = alertText, Entry = logEntry, Path = pathToCheck, Context = pathToCheck.FromSystemName, SoundFile = alert.SoundFile });
                                    }
                                    break;
                                // TriggerText holds a character name here; the alert fires only if
                                // that character has a known location.
                                case AlertConfigRangeType.OneCharacter:
                                    foreach (var characterInList in CharacterList.Where(o=>o.CharacterName==alert.TriggerText && o.LocationId>0))
                                    {
                                        pathToCheck = _solarSystems.FindAndCachePath(characterInList.LocationId, systemId);
                                        isWithinJumpRange = checkJumpsRange(alert, pathToCheck);
                                        if (isWithinJumpRange)
                                        {
                                            alertText = generateAlertText(logEntry, pathToCheck, alert, characterInList.CharacterName);
                                            Log.Debug("ALERT - " + alertText);
                                            EnqueueAlert(new AlertQueueItem() { AlertText = alertText, Entry = logEntry, Path = pathToCheck, Context = characterInList.CharacterName, SoundFile = alert.SoundFile });
                                        }
                                        
                                    }
                                    break;
                                // Each located character is checked separately, so one report can
                                // queue an alert per character, though EnqueueAlert drops those
                                // sharing a pending destination.
                                case AlertConfigRangeType.AllCharacters:
                                    foreach (var characterInList in CharacterList.Where(o=> o.LocationId>0))
                                    {
                                        pathToCheck = _solarSystems.FindAndCachePath(characterInList.LocationId, systemId);
                                        isWithinJumpRange = checkJumpsRange(alert, pathToCheck);
                                        if (isWithinJumpRange)
                                        {
                                            alertText = generateAlertText(logEntry, pathToCheck, alert, characterInList.CharacterName);
                                            Log.Debug("ALERT - " + alertText);
                                            EnqueueAlert(new AlertQueueItem() { AlertText = alertText, Entry = logEntry, Path = pathToCheck, Context = characterInList.CharacterName, SoundFile = alert.SoundFile });
                                        }

                                    }
                                    break;

                            }

                        }

                    }
                    // Every matched system is passed to the solar system manager's AddAlert,
                    // whether or not any configured alert fired.
                    foreach (int systemId in matchedIds)
                    {
                        _solarSystems.AddAlert(systemId);
                    }
                }
                // The matched IDs are stored on the entry, empty when nothing matched, before it
                // joins the intel queue.
                logEntry.MatchedIds = matchedIds;

                _newIntelQueue.Enqueue(logEntry);


            }
        }

        private void logFile_ProcessCombat(object sender, ProcessCombatEventArgs e)
        {

        }

        /// <summary>
        /// Updates a character's current system from a local log event. SystemName may be a numeric
        /// system ID or a name matched against each system's name pattern; the first match wins and
        /// its dictionary key becomes the character's LocationId.
        /// </summary>
        private void _localWatcher_SystemChange(object sender, ProcessSystemChangeEventArgs e)
        {
            int parsedId;
            int systemId = -1;
            string name = "Unknown";
            if (int.TryParse(e.SystemName, out parsedId))
            {
                using (IEnumerator<KeyValuePair<int, SolarSystem>> enumerator = (from tempSolarSystem in _solarSystems.SolarSystems
                    let tempSystem = tempSolarSystem.Value
                    where tempSystem.Id == parsedId
                    select tempSolarSystem).GetEnumerator())
                {
                    if (enumerator.MoveNext())
                    {
                        systemId = enumerator.Current.Key;
                        name = enumerator.Current.Value.Name;
                    }
                }
            }
            else
            {
                using (IEnumerator<KeyValuePair<int, SolarSystem>> enumerator = (from tempSolarSystem in _solarSystems.SolarSystems
                    let tempSystem = tempSolarSystem.Value
                    where tempSystem.MatchNameRegex(e.SystemName)
                    select tempSolarSystem).GetEnumerator())
                {
                    if (enumerator.MoveNext())
                    {
                        systemId = enumerator.Current.Key;
                        name = enumerator.Current.Value.Name;
                    }
                }
            }


            string characterName = e.CharName.Trim();
            // The character is updated or added only when its name is non-empty and a system was
            // found; a new character starts with that location already set.
            if (!string.IsNullOrEmpty(characterName) && systemId != -1)
            {
                var existingChar = CharacterList.Where(o => o.CharacterName == characterName).FirstOrDefault();
                if (existingChar != null)
                {
                    
                        existingChar.LocationId = systemId;
                        existingChar.Location = name;
                    
                }
                else
                {
                    CharacterList.Add(new Character()
                    {
                        CharacterName = characterName,
                        LocationId = systemId,
                        Location = name
                    });
                    
                }
            }

                // Unrecognised systems are not logged.
                if (systemId == -1) return;
                Log.Information("System Change: " +  characterName + " (" + name+")");

                
            
        }
        /// <summary>
        /// Reports only whether the chat server is up or down.
        /// </summary>
        private void _localWatcher_ChatServerChange(object sender, ProcessChatServerChangeEventArgs e)
        {
            Log.Information("Chat Server: " + (e.ChatServerUp ? "Up" : "Down"));

            
        }

        /// <summary>
        /// Saves the current position, size and stay-on-top flag so Quesadilla_Load can restore
        /// them next start.
        /// </summary>
        private void Quesadilla_FormClosing(object sender, FormClosingEventArgs e)
        {
            Configuration.InitialPosition = this.Location;
            Configuration.WindowSize = new System.Drawing.Point(this.Width, this.Height);
            Configuration.StayOnTop = TopMost;
            Configuration.Save(configuration_filename);
        }
    }
}
