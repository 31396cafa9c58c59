namespace RenbeTra.ShapeDetection.ConvexHull
{
    /// <summary>
    /// A node of a circular doubly linked list of points; a single node links to itself.
    /// </summary>
    public class CDLL
    {
        private CDLL prev, next;
        public Point val;

        public CDLL(Point val)
        {
            this.val = val;
            prev = next = this;
        }

        public CDLL Prev
        {
            get { return prev; }
        }

        public CDLL Next
        {
            get { return next; }
        }

        /// <summary>
        /// Links the node (a single node) in after this one and returns it.
        /// </summary>
        public CDLL Append(CDLL node)
        {
            node.prev = this;
            node.next = next;
            next.prev = node;
            next = node;
            return node;
        }

        /// <summary>
        /// Links the node (a single node) in before this one and returns it.
        /// </summary>
        public CDLL Prepend(CDLL node)
        {
            return prev.Append(node);
        }

        /// <summary>
        /// Unlinks this node from its list.
        /// </summary>
        public void Delete()
        {
            prev.next = next;
            next.prev = prev;
            prev = next = this;
        }

        public int Size()
        {
            int count = 1;
            for (CDLL node = next; node != this; node = node.next)
                count++;
            return count;
        }

        /// <summary>
        /// Copies the points of the list, starting at this node, into arr from index i on.
        /// </summary>
        public void CopyInto(Point[] arr, int i)
        {
            CDLL node = this;
            do
            {
                arr[i++] = node.val;
                node = node.next;
            } while (node != this);
        }
    }
}
