/*
 * Loads solar systems from JSON and finds the shortest jump routes between them. ReadSolarSystems
 * must run first: it fills SolarSystems by id and Names as a name-to-id index, and
 * FindAndCachePath and AddAlert look systems up by id. Routes come from a search that takes
 * shorter paths first. They are stored in a private cache keyed by PathId, so a repeat query for
 * the same pair returns the same PathInfo object.
 */
using System.Collections.Generic;
using System.IO;

using Newtonsoft.Json;
using Serilog;

namespace Quesadilla.Classes.SolarSystems
{
    public class SolarSystemManager
    {
        private ILogger logger = Log.ForContext<SolarSystemManager>();
        public Dictionary<int, SolarSystem> SolarSystems = new Dictionary<int, SolarSystem>();
        public Dictionary<string, int> Names = new Dictionary<string, int>();

        public int HomeSolarSystemID { get; set; }

        private Dictionary<string, PathInfo> _pathfindingCache = new Dictionary<string, PathInfo>();

        /// <summary>
        /// Names is not cleared here, so calling this again with the same data throws on the first
        /// name already present.
        /// </summary>
        public void ReadSolarSystems(string jsonFile)
        {
            string json;
            using (StreamReader srSystems = new StreamReader(jsonFile))
                json = srSystems.ReadToEnd();

            SolarSystems = JsonConvert.DeserializeObject<Dictionary<int, SolarSystem>>(json);
            foreach (KeyValuePair<int, SolarSystem> system in SolarSystems)
            {
                // Dictionary.Add throws if two systems share a name.
                Names.Add(system.Value.Name, system.Key);
                system.Value.SetNameRegex();
            }
        }

        /// <summary>
        /// Find and Cache a path from one system if or not already exists
        /// </summary>
        /// <param name="fromSystemId">From SystenID</param>
        /// <param name="toSystemId">To SystemID</param>
        /// <returns>PathInfo</returns>
        public PathInfo FindAndCachePath(int fromSystemId, int toSystemId)
        {
            PathInfo pathInfo = new PathInfo { FromSystemId = fromSystemId, ToSystemId = toSystemId };

            // The key is the PathId of a throwaway PathInfo built from the two ids.
            if (_pathfindingCache.ContainsKey(pathInfo.PathId))
            {
                Log.Debug($"Pathid {pathInfo.PathId} already exists");
                return _pathfindingCache[pathInfo.PathId];
            }

            Log.Debug($"Pathid {pathInfo.PathId} does not exist - building");

            // An id missing from SolarSystems throws KeyNotFoundException.
            SolarSystem fromSystem = SolarSystems[fromSystemId];
            SolarSystem toSystem = SolarSystems[toSystemId];

            // The start node's path holds only the start system, so its path length is 1.
            SolarSystemNode ssn = new SolarSystemNode
            {
                Id = fromSystem.Id,
                Name = fromSystem.Name,
                ConnectedTo = fromSystem.ConnectedTo,
                PathData = new PathInfo { FromSystemId = fromSystemId, ToSystemId = fromSystemId, FromSystemName = fromSystem.Name, ToSystemName = toSystem.Name, PathSystems = new List<int> { fromSystemId } }
            };

            bool foundIt = false;
            // Systems are marked visited when they are queued, so each is queued at most once and
            // the queue never holds more than SolarSystems.Count nodes.
            Dictionary<int, bool> visitedNode = new Dictionary<int, bool>();

            HeapPriorityQueue<SolarSystemNode> queue = new HeapPriorityQueue<SolarSystemNode>(SolarSystems.Count);
            PathInfo pi = null;

            // The priority is the path length, so shorter paths come off the queue first.
            queue.Enqueue(ssn, 1);
            visitedNode[ssn.Id] = true;

            while (!foundIt && queue.Count > 0)
            {
                SolarSystemNode node = queue.Dequeue();

                // This matches only when the start is also the target, which returns the
                // one-system start path.
                if (node.Id == toSystemId)
                {
                    foundIt = true;
                    pi = node.PathData;
                }
                else
                {
                    foreach (SolarSystemConnectionData ssc in node.ConnectedTo)
                    {
                        SolarSystem s = SolarSystems[ssc.ToSystemId];
                        // Each neighbour gets its own copy of the parent's system list, so sibling
                        // paths never share a list. For example, on A-B-C, [A] yields [A,B], which
                        // yields [A,B,C].
                        SolarSystemNode newNode = new SolarSystemNode()
                        {
                            Id = s.Id,
                            Name = s.Name,
                            ConnectedTo = s.ConnectedTo,
                            PathData = new PathInfo() { FromSystemId = fromSystemId, ToSystemId = ssc.ToSystemId, FromSystemName = fromSystem.Name, ToSystemName = SolarSystems[ssc.ToSystemId].Name, PathSystems = new List<int>(node.PathData.PathSystems) }
                        };
                        newNode.PathData.PathSystems.Add(ssc.ToSystemId);

                        // The target is caught when it is generated as a neighbour, not when it is
                        // dequeued; foundIt then ends the while loop once this foreach finishes.
                        if (ssc.ToSystemId == toSystemId)
                        {
                            foundIt = true;
                            pi = newNode.PathData;
                        }
                        else
                        {
                            if (!visitedNode.ContainsKey(newNode.Id))
                            {
                                queue.Enqueue(newNode, newNode.PathData.PathSystems.Count);
                                visitedNode[newNode.Id] = true;
                            }
                        }
                    }
                }
            }

            // A failed search is not cached, so the same pair is searched again on every call.
            if (pi == null)
            {
                Log.Error($"Unable to find path");
                return null;
            }

            Log.Debug($"Found path");
            _pathfindingCache.Add(pi.PathId, pi);

            return pi;
        }

        /// <summary>
        /// Stamps the system with the current local time; an unknown id throws.
        /// </summary>
        public void AddAlert(int systemId)
        {
            SolarSystems[systemId].AlertTime = System.DateTime.Now;
        }
    }
}
