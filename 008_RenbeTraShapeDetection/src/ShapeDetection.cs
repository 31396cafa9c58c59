/*
 * Classifies one stroke, given as its points in drawing order plus a bounding rectangle, as a
 * GeometricShapeEnum value. GetShape tries tests in a fixed order, and the first that passes
 * decides. The tests compare ratios of the stroke length, the gap between its ends, the box
 * spanned by the points' extreme coordinates, and the perimeter and area of the convex hull. The
 * reported height and width come from the passed rectangle, not from the points.
 */
using System;
using System.Collections;
using RenbeTra.ShapeDetection.ConvexHull;

namespace RenbeTra.ShapeDetection
{
    public enum GeometricShapeEnum
    {
        Line = 1,
        Rectangle = 2,
        Circle = 3,
        Ellipse = 4,
        Diamond = 5,
        Triangle = 6,
        ZigZag = 7,
        Angle = 8,
        Other = 9,
        // Read by the 005 detectors; the recognizer never returns them.
        Dot = 10,
        Polygon = 11,
        RoundRectangle = 12,
        LineArrow = 13,
        LineTriangle = 14,
        LineOval = 15,
        UnclosedPolyline = 16,
        Z = 17
    };

    public class ShapeRecognizer
    {
        private Point[] _allPoints;
        private System.Drawing.Rectangle _enclosingRectangle;

        /// <summary>
        /// Keeps the caller's array itself. The hull helpers work on a copy, so nothing here
        /// reorders it.
        /// </summary>
        public ShapeRecognizer(Point[] _allPoints, System.Drawing.Rectangle _enclosingRectangle)
        {
            this._allPoints = _allPoints;
            this._enclosingRectangle = _enclosingRectangle;
        }

        /// <summary>
        /// ZigZag is tested before any closed shape, so a closed stroke traced about twice round,
        /// with a stroke twice its hull perimeter, comes out as ZigZag. Rectangle, Circle, Ellipse
        /// and Diamond all need IsTwoEndMet and take separate bands of hull area over box area:
        /// above 0.8, above 0.7 up to 0.8, above 0.6 up to 0.7, and 0.4 to 0.6. IsLine rejects any
        /// stroke that IsTwoEndMet accepts.
        /// </summary>
        public GeometricShape GetShape()
        {
            if (IsZigzag())
                return new GeometricShape(GetHeight(false), GetWidth(false), GeometricShapeEnum.ZigZag);
            else if (IsCircle())
                return new GeometricShape(GetHeight(true), GetWidth(true), GeometricShapeEnum.Circle);
            else if (IsEllipse())
                return new GeometricShape(GetHeight(true), GetWidth(true), GeometricShapeEnum.Ellipse);
            else if (IsRectangle())
                return new GeometricShape(GetHeight(true), GetWidth(true), GeometricShapeEnum.Rectangle);
            else if (IsDiamond())
                return new GeometricShape(GetHeight(true), GetWidth(true), GeometricShapeEnum.Diamond);
            else if (IsTriangle())
                return new GeometricShape(GetHeight(true), GetWidth(true), GeometricShapeEnum.Triangle);
            else if (IsLine())
                return new GeometricShape(GetHeight(false), GetWidth(false), GeometricShapeEnum.Line);
            else if (IsAngle())
                return new GeometricShape(GetHeight(false), GetWidth(false), GeometricShapeEnum.Angle);
            else
                return new GeometricShape(GetHeight(false), GetWidth(false), GeometricShapeEnum.Other);
        }

        /// <summary>
        /// Applies to every stroke IsDiamond rejects, open ones included. A box perimeter above 1.5
        /// times the stroke means the stroke covers little of its box's outline; for example, a 100
        /// by 100 box with an L of 200 along two sides gives 400/200 = 2.
        /// </summary>
        private bool IsAngle()
        {
            if (!IsDiamond())
            {
                if ((GetPerimeterOfEnclosingRectangle(false) / GetLengthOfStroke(false)) > 1.5)
                    return true;
            }

            return false;
        }

        private bool IsEllipse()
        {
            if (!IsTwoEndMet()) // check this first
                return false;

            // A stroke more than 1.3 times its hull perimeter wanders inside or doubles back over
            // its hull instead of tracing it once.
            if (((float)GetLengthOfStroke(false) / (float)GetLengthOfConvexHull(false)) > 1.3)
                return false;

            float totalArea = GetEnclosingRecHeight(true) * GetEnclosingRecWidth(true);
            float convexHullArea = GetConvexHullArea(true);
            // An upright ellipse fills pi/4 of its box like a circle and passes that test; one
            // drawn at a slant fills less, a 2:1 ellipse at 45 degrees about 0.63, so the band
            // just below the circle's is taken.
            if ((convexHullArea / totalArea) > 0.6f && (convexHullArea / totalArea) <= 0.7f)
                return true;

            return false;
        }


        private bool IsLine()
        {
            if (IsTwoEndMet())
                return false;

            //check distance between two ends
            float distance2Ends = GetDistanceBetweenTwoEnd();
            float stroke = GetLengthOfStroke(false);

            // Example: a straight stroke 100 long with ends 100 apart gives 1.0. A U 300 long with
            // ends 100 apart gives 0.33 and is rejected.
            if ((distance2Ends / stroke) < 0.8f)
                return false;

            float height = 0.0f;
            float width = 0.0f;
            if (GetEnclosingRecHeight(false) > GetEnclosingRecWidth(false))
            {
                height = GetEnclosingRecHeight(false);
                width = GetEnclosingRecWidth(false);
            }
            else
            {
                height = GetEnclosingRecWidth(false);
                width = GetEnclosingRecHeight(false);
            }

            // The box sides come ordered long over short. A 120 by 15 box gives 8 and is a line at
            // once, and a zero short side gives infinity, which also passes.
            if ((height / width) > 6.0f)
            {
                return true;
            }

            float totalArea = GetEnclosingRecHeight(false) * GetEnclosingRecWidth(false);
            float convexHullArea = GetConvexHullArea(false);

            float areaRatio = convexHullArea / totalArea;

            if (areaRatio < 0.3f)
                return true;

            float slopeVaiation = GetAverageSlopeVariation(false);

            // A stroke of two points has no slope differences, so its average is NaN and fails
            // this test.
            if (slopeVaiation < 5.0f)
                return true;
            
            return false;
                
        }

        /// <summary>
        /// A closed outline gives a ratio of about 1. Example: a stroke of 300 against a hull
        /// perimeter of 150 gives 2.0, which is a ZigZag.
        /// </summary>
        private bool IsZigzag()
        {
            float strokeLength = GetLengthOfStroke(false);
            float convexHullSideLength = GetLengthOfConvexHull(false);

            float ratio = strokeLength / convexHullSideLength;

            if (ratio > 1.6f && ratio < 4.2f)
                return true;

            return false;
        }

        public float GetLengthOfConvexHull(bool isFromFilteredPoint)
        {
            Point[] hull = GetConvexHullPoints(isFromFilteredPoint);
            // Hull vertices are walked as an open path, and the last-to-first edge is added to
            // close it, so a single vertex gives 0.
            return GetLength(hull) + GetDistance(hull[hull.Length - 1], hull[0]);
        }

        private bool IsTriangle()
        {
            if (!IsTwoEndMet())
                return false;

            return false;
        }

        private bool IsDiamond()
        {
            if (!IsTwoEndMet()) // check this first
                return false;

            // A rhombus touching the middle of each box side is shorter than the box perimeter,
            // by up to the square root of 2 for a square one. Above 1.5, the stroke is too short
            // to be a diamond.
            if ((GetPerimeterOfEnclosingRectangle(false) / GetLengthOfStroke(false)) > 1.5f)
                return false;

            float totalArea = GetEnclosingRecHeight(true) * GetEnclosingRecWidth(true);
            float convexHullArea = GetConvexHullArea(true);
            // A rhombus with a corner on the middle of each box side has exactly half the box's
            // area, so 0.5 sits in the middle of this band.
            if ((convexHullArea / totalArea) >= 0.4f && (convexHullArea / totalArea) <= 0.6f)
                return true;

            return false;

        }

        private bool IsRectangle()
        {
            if (!IsTwoEndMet()) // check this first
                return false;

            // Check ratio of convex hull
            if (((float)GetLengthOfStroke(false) / (float)GetLengthOfConvexHull(false)) > 1.3)
                return false;

            float totalArea = GetEnclosingRecHeight(true) * GetEnclosingRecWidth(true);
            float convexHullArea = GetConvexHullArea(true);
            if ((convexHullArea / totalArea) > 0.8f)
                return true;

            return false;
        }

        private bool IsCircle()
        {
            if (!IsTwoEndMet()) // check this first
                return false;

            if (((float)GetLengthOfStroke(false) / (float)GetLengthOfConvexHull(false)) > 1.3)
                return false;

            if (GetEnclosingRecHeight(false) < 20 || GetEnclosingRecWidth(false) < 20)
                return false;

            float totalArea = GetEnclosingRecHeight(true) * GetEnclosingRecWidth(true);
            float convexHullArea = GetConvexHullArea(true);
            // A circle of diameter 100 has a hull area of about 7854 in a 10000 box, giving 0.785
            // here.
            if ((convexHullArea / totalArea) > 0.7f && (convexHullArea / totalArea) <= 0.8f)
                return true;

            return false;
        }

        public static float GetSlope(Point point1, Point point2)
        {
            // A vertical pair is nudged by 0.01 in x, so a dy of 5 gives a slope of 500 instead of
            // a division by zero.
            if (point2.x - point1.x == 0)
                point2.x = point2.x + 0.01f;

            return (float)((point2.y - point1.y) / (point2.x - point1.x));
        }

        /// <summary>
        /// Returns the longer side of the point box, not the vertical span: h1 is the y span and h2
        /// the x span. Example: x from 10 to 110 and y from 0 to 40 give 100.
        /// </summary>
        public float GetEnclosingRecHeight(bool isFromFilteredPoints)
        {
            float h1 = GetDistance(new Point(GetMinX(isFromFilteredPoints), GetMinY(isFromFilteredPoints)), new Point(GetMinX(isFromFilteredPoints), GetMaxY(isFromFilteredPoints)));
            float h2 = GetDistance(new Point(GetMinX(isFromFilteredPoints), GetMinY(isFromFilteredPoints)), new Point(GetMaxX(isFromFilteredPoints), GetMinY(isFromFilteredPoints)));

            if (h1 > h2)
                return h1;
            else
                return h2;
        }

        /// <summary>
        /// Returns the shorter side of the same box, 40 in the example above, so height times width
        /// is always the box area.
        /// </summary>
        public float GetEnclosingRecWidth(bool isFromFilteredPoints)
        {
            float w1 = GetDistance(new Point(GetMinX(isFromFilteredPoints), GetMinY(isFromFilteredPoints)), new Point(GetMinX(isFromFilteredPoints), GetMaxY(isFromFilteredPoints)));
            float w2 = GetDistance(new Point(GetMinX(isFromFilteredPoints), GetMinY(isFromFilteredPoints)), new Point(GetMaxX(isFromFilteredPoints), GetMinY(isFromFilteredPoints)));
            
            if (w1 > w2)
                return w2;
            else 
                return w1;
        }

        private float GetDistanceBetweenTwoEnd()
        {
            Point first = _allPoints[0];
            Point last = _allPoints[_allPoints.Length - 1];

            return GetDistance(first, last);
        }

        public float GetPerimeterOfEnclosingRectangle(bool isFromFilteredPoints)
        {
            return ((GetEnclosingRecHeight(isFromFilteredPoints) + GetEnclosingRecWidth(isFromFilteredPoints)) * 2);
        }

        /// <summary>
        /// Sum of the segment lengths between consecutive points in drawing order.
        /// </summary>
        public float GetLengthOfStroke(bool isFromFilteredPoints)
        {
            return GetLength(_allPoints);
        }

        private float GetLength(Point[] points)
        {
            float length = 0;
            float distance = 0;
            // Empty input makes count -1 and a single point makes it 0, and both give a length of
            // 0.
            int count = points.Length - 1;
            for (int i = 0; i < count; i++)
            {
                distance = GetDistance(points[i], points[i + 1]);
                length += distance;
            }
            return length;
        }

        private bool IsTwoEndMet()
        {
            float dist2Ends = GetDistance(_allPoints[0], _allPoints[_allPoints.Length - 1]);
            float strokeLength = GetLengthOfStroke(false);

            // Ends less than 100 apart with a stroke over twice that gap count as closed. Example:
            // a gap of 30 and a stroke of 400 give 13.3. A gap of 0 gives infinity and passes,
            // unless the stroke is also 0, which gives NaN.
            if (dist2Ends < 100 && (strokeLength / dist2Ends) > 2)
                return true;

            return false;
        }

        public float GetConvexHullArea(bool isFromFilteredPoints)
        {
            // The hull is rebuilt from _allPoints on every call, so each test that reads it sorts
            // a fresh copy.
            return (float)ConvexHullArea.CalculateArea(_allPoints);
        }

        private Point[] GetConvexHullPoints(bool isFromFilteredPoints)
        {
            return ConvexHullArea.GetConvexHullPoints(_allPoints);
        }

        private float GetDistance(Point x, Point y)
        {
            return ((float)Math.Sqrt((x.x - y.x) * (x.x - y.x) + (x.y - y.y) * (x.y - y.y)));
        }

        /// <summary>
        /// Both size getters report the constructor's rectangle, not the point box.
        /// </summary>
        private int GetHeight(bool isFromFilteredPoints)
        {
            return _enclosingRectangle.Height;
        }

        private int GetWidth(bool isFromFilteredPoints)
        {
            return _enclosingRectangle.Width;
        }

        public double GetMaxX(bool isFromFilteredPoints)
        {
            Point[] pArray = _allPoints;
            // Starting at 0 keeps the result at 0 or above, and empty input returns 0.
            double max = 0;
            foreach (Point p in pArray)
            {
                if (max < p.x)
                    max = p.x;
            }
            return max;
        }

        public double GetMaxY(bool isFromFilteredPoints)
        {
            Point[] pArray = _allPoints;
            double max = 0;
            foreach (Point p in pArray)
            {
                if (max < p.y)
                    max = p.y;
            }
            return max;
        }

        public double GetMinX(bool isFromFilteredPoints)
        {
            Point[] pArray = _allPoints;
            // Starting at int.MaxValue means empty input returns that value.
            double min = int.MaxValue;
            foreach (Point p in pArray)
            {
                if (min > p.x)
                    min = p.x;
            }
            return min;
        }

        public double GetMinY(bool isFromFilteredPoints)
        {
            Point[] pArray = _allPoints;
            double min = int.MaxValue;
            foreach (Point p in pArray)
            {
                if (min > p.y)
                    min = p.y;
            }
            return min;
        }

        private float GetAverageSlopeVariation(bool isFromFilteredPoints)
        {
            Point[] pArray = _allPoints;
            
            int count = pArray.Length - 1;

            float[] slopes = GetSlopes(isFromFilteredPoints, 1);
            // With step 1 there are n-1 slopes and n-2 neighbour differences. Each difference
            // overwrites slopes[i] only after slopes[i+1] has been read. Example: slopes 0, 1 and
            // 0.5 give differences 1 and 0.5 and an average of 0.75.
            count--;
            for (int i = 0; i < count; i++)
                slopes[i] = Math.Abs(slopes[i + 1] - slopes[i]);

            // Only the differences are sorted; a stroke of one point has none.
            Array.Sort(slopes, 0, Math.Max(count, 0));

            float avg = 0.0f;

            for (int i = 0; i < count; i++)
                avg = avg + slopes[i];

            float AverageAbsoluteVariation = avg / count;

            return AverageAbsoluteVariation;
        }

        public float[] GetSlopes(bool isFromFilteredPoints, int distanceBetweenPoints)
        {
            int count = 0;

            ArrayList slopes = new ArrayList();

            Point[] pArray = _allPoints;
            // Pairs points that many steps apart, so 5 points with step 2 give slopes for 0-2 and
            // 2-4. Rounding to one decimal can make slopes that differ by less than about 0.05
            // equal.
            while (count + distanceBetweenPoints < pArray.Length)
            {
                slopes.Add((float)Math.Round(GetSlope(pArray[count], pArray[count + distanceBetweenPoints]), 1));
                    count = count + distanceBetweenPoints;
            }
         
            float[] arrSlopes = new float[slopes.Count];
            for (int i = 0; i < slopes.Count; i++)
                arrSlopes[i] = (float)slopes[i];

            return arrSlopes;
        }
    }
}
