/*
 * Search node for path finding; it derives from PriorityQueueNode so HeapPriorityQueue can hold
 * it, and it carries its path so far.
 */
using System.Collections.Generic;

namespace Quesadilla.Classes.SolarSystems
{
    public class SolarSystemNode : PriorityQueueNode
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public PathInfo PathData { get; set; }

        public List<SolarSystemConnectionData> ConnectedTo { get; set; }
    }
}
