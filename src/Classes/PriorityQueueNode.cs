/*
 * Holds a node's priority, insertion counter and current queue index.
 */
namespace Quesadilla.Classes
{
    public class PriorityQueueNode
    {
        public double Priority { get; set; }
        public long InsertionIndex { get; set; }
        public int QueueIndex { get; set; }
    }
}
