/*
 * Feeds synthetic pen strokes to ShapeRecognizer and checks the shape it reports. Stroke turns
 * each case name from Strokes into points drawn by Polyline, Ellipse or Zigzag. The test then
 * derives the bounding rectangle from those points before asking for the shape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenbeTra.ShapeDetection;
using Xunit;
using HullPoint = RenbeTra.ShapeDetection.ConvexHull.Point;

namespace RenbeTra.Tests
{
    public class ShapeRecognizerTests
    {
        // Ink-like strokes a few thousand units across, sampled about every 10 units.
        private static IEnumerable<HullPoint> Polyline(params double[] xy)
        {
            // Reads the coordinates as x,y pairs; stopping while i + 3 is in range leaves every
            // pass with a next vertex to head for.
            for (int i = 0; i + 3 < xy.Length; i += 2)
            {
                double dx = xy[i + 2] - xy[i], dy = xy[i + 3] - xy[i + 1];
                // One point per 10 units of segment length, at least one: a 2000-unit edge from
                // (1000,1000) to (3000,1000) yields 200 points, starting at (1000,1000) and
                // stopping one step short of the next vertex.
                int steps = Math.Max(1, (int)(Math.Sqrt(dx * dx + dy * dy) / 10));
                for (int s = 0; s < steps; s++)
                    yield return new HullPoint(xy[i] + dx * s / steps, xy[i + 1] + dy * s / steps);
            }
            // The loop never emits the last vertex, so it is added once here, closing strokes that
            // end where they began.
            yield return new HullPoint(xy[xy.Length - 2], xy[xy.Length - 1]);
        }

        // Radii a along and b across the axis, turned by the given degrees.
        private static IEnumerable<HullPoint> Ellipse(double cx, double cy, double a, double b, double degrees)
        {
            double t = degrees * Math.PI / 180;
            // 721 samples cover angles 0 to 2π in steps of π/360, so the first and last points
            // coincide and the outline is closed.
            for (int i = 0; i <= 720; i++)
            {
                double u = a * Math.Cos(i * Math.PI / 360), v = b * Math.Sin(i * Math.PI / 360);
                // Rotates the axis-aligned point (u, v) by t and moves it to the centre.
                yield return new HullPoint(cx + u * Math.Cos(t) - v * Math.Sin(t), cy + u * Math.Sin(t) + v * Math.Cos(t));
            }
        }

        private static IEnumerable<HullPoint> Zigzag(double x, double y, int teeth)
        {
            var xy = new List<double>();
            // Makes 2 * teeth + 1 vertices 200 units apart, alternating between y and y + 1000; 5
            // teeth give 11 vertices spanning 2000 by 1000.
            for (int i = 0; i <= 2 * teeth; i++)
            {
                xy.Add(x + i * 200);
                xy.Add(i % 2 == 0 ? y : y + 1000);
            }
            return Polyline(xy.ToArray());
        }

        public static TheoryData<string, GeometricShapeEnum> Strokes => new TheoryData<string, GeometricShapeEnum>
        {
            { "circle", GeometricShapeEnum.Circle },
            { "slanted ellipse", GeometricShapeEnum.Ellipse },
            { "rectangle", GeometricShapeEnum.Rectangle },
            { "diamond", GeometricShapeEnum.Diamond },
            { "square diamond", GeometricShapeEnum.Diamond },
            { "line", GeometricShapeEnum.Line },
            { "zigzag", GeometricShapeEnum.ZigZag },
        };

        private static HullPoint[] Stroke(string name)
        {
            switch (name)
            {
                // Equal radii make a circle.
                case "circle": return Ellipse(3000, 3000, 1000, 1000, 0).ToArray();
                case "slanted ellipse": return Ellipse(3000, 3000, 2000, 1000, 45).ToArray();
                case "rectangle": return Polyline(1000, 1000, 3000, 1000, 3000, 2000, 1000, 2000, 1000, 1000).ToArray();
                case "diamond": return Polyline(2000, 1000, 3500, 1500, 2000, 2000, 500, 1500, 2000, 1000).ToArray();
                // A diamond with equal diagonals, unlike the wider "diamond" above.
                case "square diamond": return Polyline(2000, 1000, 3000, 2000, 2000, 3000, 1000, 2000, 2000, 1000).ToArray();
                case "line": return Polyline(500, 800, 3500, 1700).ToArray();
                // Every other name, "zigzag" included, gets the zigzag.
                default: return Zigzag(1000, 1000, 5).ToArray();
            }
        }

        [Theory]
        [MemberData(nameof(Strokes))]
        public void SampledStrokeIsRecognisedAsItsShape(string stroke, GeometricShapeEnum expected)
        {
            HullPoint[] points = Stroke(stroke);
            int minX = (int)points.Min(p => p.x), minY = (int)points.Min(p => p.y);
            // Coordinates are truncated to int because the recognizer takes a
            // System.Drawing.Rectangle.
            var bounds = System.Drawing.Rectangle.FromLTRB(minX, minY, (int)points.Max(p => p.x), (int)points.Max(p => p.y));

            GeometricShape shape = new ShapeRecognizer(points, bounds).GetShape();

            Assert.Equal(expected, shape.Shape);
        }
    }
}
