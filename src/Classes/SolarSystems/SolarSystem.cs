/*
 * Models a solar system with coordinates and connections, and builds a case-insensitive,
 * word-bounded regex from its name to spot the system in log lines.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Text.RegularExpressions;

namespace Quesadilla.Classes.SolarSystems
{
    public class SolarSystem
    {
        [JsonIgnore]
        private Regex _nameRegex;

        public int Id { get; set; }
        public string Name { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        [JsonIgnore]
        public Vector3 Xyz { get; set; }
        [JsonIgnore]
        public DateTime AlertTime { get; set; }

        [JsonIgnore]
        public Regex NameRegex => _nameRegex;
        /// <summary>
        /// Throws a NullReferenceException until SetNameRegex has been called.
        /// </summary>
        public bool MatchNameRegex(string logLine) => _nameRegex.IsMatch(logLine);

        public List<SolarSystemConnectionData> ConnectedTo { get; set; }

        public void SetNameRegex()
        {
            var pattern = "";
            foreach (var t in Name)
            {
                if (!char.IsLetter(t))
                    pattern += t;
                else
                    pattern += "[" + t.ToString().ToLower() + t.ToString().ToUpper() + "]";
            }
            // The \b anchors stop the name from matching inside a longer word.
            _nameRegex = new Regex(@"\b" + pattern + @"\b", RegexOptions.Compiled);
        }

    }
}
