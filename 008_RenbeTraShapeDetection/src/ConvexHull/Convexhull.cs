/*
 * Builds the convex hull of a point set. After sorting, the first and last points v0 and vn split
 * the rest into two ring lists by the side of line v0-vn they lie on, and points on that line are
 * dropped. eliminate prunes each chain, an end point repeated where the chains meet is deleted,
 * and both chains are copied into one array.
 */
using System;

namespace RenbeTra.ShapeDetection.ConvexHull
{
    public class Convexhull
    {
        public static Point[] convexhull(Point[] pts)
        {
            int i, n = pts.Length;
            double a;

            // Sorts the caller's array in place, and an empty array fails at pts[0].
            Polysort.Quicksort(pts);

            Point v0 = pts[0];
            Point vn = pts[n - 1];

            CDLL up = new CDLL(v0);
            CDLL down = new CDLL(v0);

            for (i = 0; i < n; i++)
            {
                a = Point.Area2(v0, vn, pts[i]);
                if (a > 0)
                    down = down.Append(new CDLL(pts[i]));
                else if (a < 0)
                    up = up.Prepend(new CDLL(pts[i]));
            }

            up = up.Prepend(new CDLL(vn));
            down = down.Append(new CDLL(vn)).Next;

            eliminate(up);
            eliminate(down);

            if (up.Prev.val.Equals(down.val))
                up.Prev.Delete();
            if (down.Prev.val.Equals(up.val))
                down.Prev.Delete();

            Point[] hull = new Point[up.Size() + down.Size()];

            up.CopyInto(hull, 0);
            down.CopyInto(hull, up.Size());

            return hull;
        }

        /// <summary>
        /// Steps forward while curr, Next and Next.Next give a negative Area2. Otherwise it deletes
        /// the middle node and steps back so the earlier triple is checked again. started turns
        /// true once the walk reaches the node before start.
        /// </summary>
        private static void eliminate(CDLL start)
        {
            CDLL curr = start;
            CDLL prev = start.Prev;
            bool started = false;

            while (curr.Next != start || !started)
            {
                if (curr.Next == prev)
                    started = true;

                if (Point.Area2(curr.val, curr.Next.val, curr.Next.Next.val) < 0)
                    curr = curr.Next;
                else
                {
                    curr.Next.Delete();
                    curr = curr.Prev;
                }
            }
        }
    }
}
