/*
 * Describes a route between two systems as an ordered list of system ids, with a derived jump
 * count and key.
 */
using System.Collections.Generic;

namespace Quesadilla.Classes.SolarSystems
{
    public class PathInfo
    {
        /// <summary>
        /// Counts edges, not nodes: three listed systems give 2 jumps.
        /// </summary>
        public int TotalJumps => PathSystems.Count - 1;
        public List<int> PathSystems { get; set; }
        public int FromSystemId { get; set; }
        public int ToSystemId { get; set; }
        public string FromSystemName { get; set; }
        public string ToSystemName { get; set; }
        public string PathId => $"{FromSystemId}:{ToSystemId}";
    }
}
