namespace RenbeTra.ShapeDetection.ConvexHull
{
    /// <summary>
    /// A point in the plane with double coordinates, as the hull and the shape recognizer use it.
    /// </summary>
    public class Point
    {
        public double x, y;

        public Point(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Orders points by x, then by y.
        /// </summary>
        public bool Less(Point p)
        {
            return x < p.x || (x == p.x && y < p.y);
        }

        /// <summary>
        /// Twice the signed area of the triangle p0, p1, p2: positive for a counter-clockwise turn,
        /// negative for a clockwise one and zero when the three points are collinear.
        /// </summary>
        public static double Area2(Point p0, Point p1, Point p2)
        {
            return p0.x * (p1.y - p2.y) + p1.x * (p2.y - p0.y) + p2.x * (p0.y - p1.y);
        }
    }
}
