/*
 * Keeps the nodes in an array from slot 1 on, so the parent of slot i is at i/2 and its children
 * at 2i and 2i+1. Enqueue puts a node after the last one and sifts it up, and Dequeue takes the
 * root, moves the last node into its place and sifts that down. Both compare only through Before,
 * and every move goes through Swap, so each node's QueueIndex follows it.
 */
namespace Quesadilla.Classes
{
    /// <summary>
    /// A binary min-heap on Priority. Nodes of equal priority leave in the order they came in, and
    /// a node's QueueIndex is its slot in the heap, starting at 1.
    /// </summary>
    public class HeapPriorityQueue<T> where T : PriorityQueueNode
    {
        private readonly T[] _nodes;
        private long _insertions;

        public HeapPriorityQueue(int maxNodes)
        {
            // Slot 0 is never used, so the array holds at most maxNodes nodes.
            _nodes = new T[maxNodes + 1];
        }

        public int Count { get; private set; }

        public void Enqueue(T node, double priority)
        {
            node.Priority = priority;
            // A running count stamps each node, so of two equal priorities the one queued first
            // comes out first.
            node.InsertionIndex = _insertions++;
            Count++;
            _nodes[Count] = node;
            node.QueueIndex = Count;

            int index = Count;
            while (index > 1 && Before(_nodes[index], _nodes[index / 2]))
            {
                Swap(index, index / 2);
                index /= 2;
            }
        }

        public T Dequeue()
        {
            T first = _nodes[1];
            Swap(1, Count);
            _nodes[Count--] = null;

            int index = 1;
            while (true)
            {
                int smallest = index;
                for (int child = 2 * index; child <= 2 * index + 1 && child <= Count; child++)
                {
                    if (Before(_nodes[child], _nodes[smallest]))
                        smallest = child;
                }
                if (smallest == index)
                    break;
                Swap(index, smallest);
                index = smallest;
            }
            return first;
        }

        private static bool Before(T a, T b)
        {
            return a.Priority < b.Priority || (a.Priority == b.Priority && a.InsertionIndex < b.InsertionIndex);
        }

        private void Swap(int a, int b)
        {
            T node = _nodes[a];
            _nodes[a] = _nodes[b];
            _nodes[b] = node;
            _nodes[a].QueueIndex = a;
            _nodes[b].QueueIndex = b;
        }
    }
}
