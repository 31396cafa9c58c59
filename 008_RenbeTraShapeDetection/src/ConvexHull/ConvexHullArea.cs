/*
 * Measures the area inside the convex hull of a point set. GetConvexHullPoints copies the array
 * before handing it to Convexhull.convexhull, which sorts its input in place, so the caller's
 * order is kept. CalculateArea then passes that hull to GetArea.
 */
using System;

namespace RenbeTra.ShapeDetection.ConvexHull
{

    public class ConvexHullArea
    {
        public ConvexHullArea()
        {
        }

        public static Point[] GetConvexHullPoints(Point[] pts)
        {
            Point[] workpts = new Point[pts.Length];
            Array.Copy(pts, workpts, pts.Length);
            return Convexhull.convexhull(workpts);
        }

        public static double CalculateArea(Point[] pts)
        {
            return GetArea(GetConvexHullPoints(pts));
        }

        private static Point centroid(Point[] pts)
        {
            int num = pts.Length;
            double x = 0.0;
            double y = 0.0;

            for (int i = 0; i < num; i++)
            {
                x = pts[i].x + x;
                y = pts[i].y + y;
            }

            return new Point(x / num, y / num);
        }

        /// <summary>
        /// Fans triangles from the average of the vertices to each pair of neighbouring hull
        /// vertices, with the modulo joining the last vertex back to the first, and returns the
        /// absolute Point.Area2 sum halved. An empty array gives 0.
        /// </summary>
        public static double GetArea(Point[] pts)
        {
            int num = pts.Length;
            Point centre = centroid(pts);
            double area = 0.0;

            for (int i = 0; i < num; i++)
                area = area + Point.Area2(centre, pts[i], pts[(i + 1) % num]);

            return Math.Abs(area / 2);
        }

        private static void print(Point[] pts)
        {
            int num = pts.Length;
            for (int i = 0; i < num; i++)
                Console.WriteLine(pts[i]);
        }
    }
}
