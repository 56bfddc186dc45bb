/*
 * Defines the settings of one alert and related enums. AlertConfig holds only settable properties
 * with no logic: the alert kind, the range basis, a sound file and display text, and two
 * jump-count tests that each pair a nullable number with a comparison. It also holds trigger text
 * and an optional repeat interval in seconds.
 */
using System;

namespace Quesadilla.Classes.Configuration
{
    public enum AlertConfigType
    {
        Range = 0,
        Text = 1
    }

    public enum AlertConfigRangeType
    {
        None = 0,
        System = 1,
        Home = 2,
        AllCharacters = 3,
        OneCharacter = 4
    }

    /// <summary>
    /// None is 0, the default for an enum, so a new AlertConfig has no jump comparison until one is
    /// set.
    /// </summary>
    public enum AlertConfigJumpsComparison
    {
        None = 0,
        LessThanEqual = 1,
        LessThan = 2,
        Equal = 3,
        GreaterThan = 4,
        GreaterThanEqual = 5
    }

    public enum PopupLocationType
    {
        Center = 0,
        TopLeft = 1,
        TopRight = 2,
        BottomLeft = 3,
        BottomRight = 4
    }

    public class AlertConfig
    {
        public bool Enabled { get; set; }
        public AlertConfigType AlertType { get; set; }
        public AlertConfigRangeType AlertRangeType { get; set; }
        public String SoundFile { get; set; }
        public String TextDisplay { get; set; }
        public int? Jumps1Number { get; set; }
        public AlertConfigJumpsComparison Jumps1Comparison { get; set; }
        public int? Jumps2Number { get; set; }
        public AlertConfigJumpsComparison Jumps2Comparison { get; set; }
        public String TriggerText { get; set; }
        public Int32? CustomTriggerEverySeconds { get; set; }
    }
}
