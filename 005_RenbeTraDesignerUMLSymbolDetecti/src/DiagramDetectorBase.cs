/*
 * Base for diagram detectors: it keeps the target diagram and host, declares the three detection
 * steps each diagram kind supplies, and provides the geometry they share. Stroke points are in ink
 * space, so almost every helper converts them to pixels through the overlay's renderer before
 * comparing them with model shapes, whose X, Y, Width and Height are read as pixels. Shapes are
 * classified through ShapeRecognizer. Hit tests walk the model's ShapeList in order and return the
 * first symbol, connector or anchor that matches. The enclosing-rectangle search turns the stroke
 * itself in place through a full turn while it measures.
 */
using System;
using System.Collections;
using System.Drawing;
using Microsoft.Ink;
using RenbeTra.Detection.Drawing;
using RenbeTra.ObjectModel;
using RenbeTra.ObjectModel.Base;
using RenbeTra.Detection;
using ConvexHull = RenbeTra.ShapeDetection.ConvexHull;
using RenbeTra.ShapeDetection;
namespace RenbeTra.Designer.UMLSymbolDetection
{
	public abstract class DiagramDetectorBase
	{
		/// <summary>
		/// The diagram whose Model.ShapeList every lookup searches and every detector changes.
		/// </summary>
		protected Diagram _Diagram;
		protected IDetectionHost _Host;
		protected bool _IsModelChanged = false;
		/// <summary>
		/// Holds the recognizer from the latest GetGeometricShape call; each call replaces it, so
		/// it only describes the last stroke classified.
		/// </summary>
		protected ShapeRecognizer _shapeRecognizer;
		public DiagramDetectorBase(Diagram _Diagram,IDetectionHost host) 
		{
			this._Diagram = _Diagram;
			this._Host = host;
		}
		public bool IsModelChanged
		{
			get
			{
				return _IsModelChanged;
			}
		}
		#region Abstract Methods
		/// <summary>
		/// Handles a whole batch of strokes; DetectSymbol and DetectConnector are the per-stroke
		/// steps that ActivityDiagramDetector calls from it.
		/// </summary>
		public abstract void DetectShapes(InkOverlay ink);
		protected abstract void DetectSymbol(Stroke stroke, InkOverlay ink);
		protected abstract void DetectConnector(Stroke stroke, InkOverlay ink);
		#endregion
		#region Helper Methods common to all types of diagram detectors
		//used
		protected Rectangle GetEnclosingRectangle(Stroke stroke, InkOverlay ink)
		{
			// Returns the smallest pixel rectangle found over twelve rotations, not the plain
			// bounding box.
			Rectangle rectangle = GetSmallestPixelPointEnclosingRectangle(stroke, ink); 
			return rectangle;
		}
		//used
		protected Point GetShapePosition(Stroke stroke,InkOverlay ink)
		{
			// Takes the top-left corner of the stroke's axis-aligned ink box, converted to pixels;
			// new symbols are placed at this point.
			Rectangle r = stroke.GetBoundingBox();
			Point p = r.Location;
			using(Graphics g = Graphics.FromHwnd(ink.Handle))
				ink.Renderer.InkSpaceToPixel(g,ref p);
			return p;

		}
		//used
		protected SymbolShape GetSymbolInPoint(Point point, InkOverlay ink)
		{
			foreach(Shape shape in _Diagram.Model.ShapeList)
			{
				if(shape is SymbolShape)
				{
					SymbolShape symbol = (SymbolShape)shape;
					// The ink point is converted once per symbol; the match is inclusive on every
					// edge, so a symbol at X 10 with width 20 matches pixel X from 10 to 30.
					Point check =GetPixedPointFromStrokePoint(point,ink);
					if(symbol.X<=check.X && 
						symbol.Y <= check.Y &&
						symbol.X + symbol.Width >= check.X &&
						symbol.Y + symbol.Height>=check.Y)
						return symbol;
					
					if(symbol.X<=check.X && 
						symbol.Y <= check.Y &&
						symbol.X + symbol.Width >= check.X &&
						symbol.Y + symbol.Height>=check.Y)
						return symbol;
				}
			}
			return null;
		}
		//used
		protected SymbolShape GetSymbolUnderRectangle(Rectangle rectangle, InkOverlay ink)
		{
			foreach(Shape shape in _Diagram.Model.ShapeList)
			{
				if(shape is SymbolShape)
				{
					// Any overlap with the rectangle qualifies, and the first overlapping symbol
					// in ShapeList order is returned.
					if(IsOnlySymbolInsideRectangle((SymbolShape)shape, rectangle,ink))
					{
						return(SymbolShape)shape;
					}
				}
			}
			return null;
		}
		//used
		private bool IsOnlySymbolInsideRectangle(SymbolShape shape, Rectangle rectangle, InkOverlay ink)
		{
			Rectangle symbolRectangle = new Rectangle(shape.X,shape.Y,shape.Width,shape.Height);
			// Rectangle.IntersectsWith needs the interiors to overlap, so boxes that only share an
			// edge do not match.
			return symbolRectangle.IntersectsWith(rectangle);
		}
		//used
		protected ConnectorShape GetConnectorUnderRectangle(Rectangle rectangle, InkOverlay ink)
		{
			foreach(Shape shape in _Diagram.Model.ShapeList)
			{
				if(shape is ConnectorShape)
				{
					if(IsOnlyConnectorInsideRectangle((ConnectorShape)shape,rectangle,ink))
					{
						return (ConnectorShape)shape;
					}
				}
			}
			return null;
		}
		//used
		private bool IsOnlyConnectorInsideRectangle(ConnectorShape connector, Rectangle rectangle, InkOverlay ink)
		{
			Point beginLine = new Point(connector.StartAnchor.X,connector.StartAnchor.Y);
			Point endLine = new Point(connector.EndAnchor.X,connector.EndAnchor.Y);
			Line line = new Line(beginLine,endLine);
			// If any anchor in the model lies near the rectangle, no connector matches at all, so
			// a zigzag over a connection point erases nothing.
			AnchorShape anchor = GetAnchorUnderRectangle(rectangle,ink);
			if(anchor==null)
				if(IsLineIntersectWithRectangle(rectangle,line))
					return true;
			return false;
			
		}
		//used
		private bool IsLineIntersectWithRectangle(Rectangle rectangle, Line line)
		{
			// Returns true as soon as one sampled point falls inside the rectangle.
			ArrayList points = GetPoints(line);
			foreach (Point point in points)
			{
				if(rectangle.Contains(point))
					return true;
			}
			return false;
		}
		//used
		private ArrayList GetPoints(Line line)
		{
			// Samples the line at each integer x and each integer y between its ends, leaving out
			// the far end, using y = slope*x + intercept. For ends (0,0) and (4,2) with slope 0.5,
			// the x steps give (0,0), (1,0), (2,1), (3,1), and the y steps add (0,0) and (2,1).
			ArrayList points = new ArrayList();
			ConvexHull.Point p1,p2;
			float slope,yintercept;
			int X1,X2,i,y;
			p1 = new  ConvexHull.Point(line.BeginPoint.X,line.BeginPoint.Y);
			p2 = new  ConvexHull.Point(line.EndPoint.X,line.EndPoint.Y);
			slope = ShapeRecognizer.GetSlope(p1,p2);
			yintercept = line.BeginPoint.Y - slope * line.BeginPoint.X;
			if(line.BeginPoint.X<line.EndPoint.X)
			{
				X1 = line.BeginPoint.X;
				X2 = line.EndPoint.X;
			}
			else
			{
				X1 = line.EndPoint.X;
				X2 = line.BeginPoint.X;
			}
			// A horizontal line has equal end Y values, so the y loop below adds nothing and never
			// divides by its zero slope.
			for(i=X1;i<X2;i++)
			{
		     y = (int)(slope * i + yintercept);
				points.Add(new Point(i,y));
			}
			// A steep or vertical line has few or no steps along x, so it is also sampled along y.
			for(y=Math.Min(line.BeginPoint.Y,line.EndPoint.Y);y<Math.Max(line.BeginPoint.Y,line.EndPoint.Y);y++)
				points.Add(new Point((int)((y - yintercept) / slope),y));
			return points;
		}
		//used
		protected AnchorShape GetAnchorUnderRectangle(Rectangle rec, InkOverlay ink)
		{
			foreach(Shape shape in _Diagram.Model.ShapeList)
			{
				if(shape is AnchorShape)
				{
					if(IsAnchorInsideRectangle((AnchorShape)shape,rec))
						return (AnchorShape)shape;
				}
			}
			return null;
		}
		//used
		private bool IsAnchorInsideRectangle(AnchorShape anchor, Rectangle rec)
		{
			// The anchor box is grown by 3 pixels on every side, so a 4x4 anchor at (50,50) is
			// tested as a 10x10 box at (47,47).
			Rectangle anchorRectangle = new Rectangle(anchor.X - 3,anchor.Y - 3,anchor.Width + 6,anchor.Height + 6);
			return anchorRectangle.IntersectsWith(rec);
		}
		//used
		protected void DeleteStroke(InkOverlay ink, Stroke stroke)
		{
			// After deletion the stroke's Deleted flag is set, which is what the detection passes
			// check.
			ink.Ink.DeleteStroke(stroke);
		}

		/// <summary>
		/// With exactly two self-intersections, returns only the pixel points between them, taking
		/// the floor of each fractional index and including both ends; intersections at 3.4 and 9.7
		/// give points 3 through 9, seven in all. With any other count it returns every point.
		/// </summary>
		protected ConvexHull.Point[] GetFilteredPixelPoints(Stroke stroke,InkOverlay ink)
		{
			// This Graphics is disposed by hand on both return paths below.
			Graphics g = Graphics.FromHwnd(ink.Handle);
			float[] selfintersection = stroke.SelfIntersections;
			if(selfintersection.Length==2)
			{
				int count=0;
				ConvexHull.Point []returnArray;
				Point []pointArray = stroke.GetPoints();
				int end = (int)Math.Floor(selfintersection[1]);
				int	start = (int)Math.Floor(selfintersection[0]);
				returnArray = new ConvexHull.Point[end-start+1];
				// An exception during the copy is written to the console, and the partly filled
				// array is still returned with its remaining entries at their default.
				try
				{
					for(int i=start;i<=end;i++)
					{
						Point p = new Point(pointArray[i].X,pointArray[i].Y);
						ink.Renderer.InkSpaceToPixel(g,ref p);
						returnArray[count++]= new ConvexHull.Point(p.X,p.Y);
					}
				}
				catch(IndexOutOfRangeException e)
				{
					Console.Write(e.Message);
				}
				catch{
					Console.Write("Other Exception");
				}
				g.Dispose();
				return returnArray;

			}
			else
			{
				g.Dispose();
				return GetAllPixelPoints(stroke,ink);
			}
		}
		//used
		protected ConvexHull.Point[] GetAllPixelPoints(Stroke stroke,InkOverlay ink)
		{
			return GetPixelPointsFromStroke(stroke,ink);
		}
		//used
		protected ConvexHull.Point [] GetPixelPointsFromStroke(Stroke stroke,InkOverlay ink)
		{
			// One converted point per stroke point, kept in the same order.
			Point [] convertedArray = stroke.GetPoints();
			ConvexHull.Point []returnArray = new ConvexHull.Point[convertedArray.Length];
			int count = 0;
			foreach(Point p in convertedArray)
			{
				Point temp = GetPixedPointFromStrokePoint(p,ink);
				returnArray[count++] = new ConvexHull.Point(temp.X,temp.Y);
			}
			return returnArray;
		}

		/// <summary>
		/// Each call opens and disposes a Graphics for the overlay window, which InkSpaceToPixel
		/// takes to map ink units to pixels.
		/// </summary>
		protected Point GetPixedPointFromStrokePoint(Point point, InkOverlay ink)
		{
			Point temp =new Point(point.X,point.Y);
			using(Graphics g = Graphics.FromHwnd(ink.Handle))
				ink.Renderer.InkSpaceToPixel(g,ref temp);
			return temp;
		}
		//used
		protected GeometricShape GetGeometricShape(ConvexHull.Point []allPoints,Rectangle rec)
		{
			// A new recognizer is built from this stroke's pixel points and rectangle, so the
			// result describes this stroke only.
			_shapeRecognizer = new ShapeRecognizer(allPoints,rec);
			return _shapeRecognizer.GetShape();
		}

		//used
		private Rectangle GetSmallestPixelPointEnclosingRectangle(Stroke stroke, InkOverlay ink)
		{
			// Starts at int.MaxValue, above ordinary pixel areas, so the first rotation normally
			// sets it.
			float minArea = int.MaxValue;
			
			Rectangle r1 = stroke.GetBoundingBox();
			Rectangle smallestRectangle = stroke.GetBoundingBox();
			Point point = new Point(r1.Left +  r1.Width/2,r1.Top + r1.Height/2);
			// Twelve turns of 30 degrees around the box centre add up to a full turn, so the
			// stroke ends at its starting angle and the last rectangle tested is the unrotated
			// one. A flat 100x4 line gives larger boxes from 30 to 150 degrees and its 100x4 box
			// again at 180 and 360.
			for(int i=0;i<360;i=i + 30)
			{
				stroke.Rotate((float)30,point);
				Rectangle pixelRectangle = GetPixelRectangle(stroke,ink);
				if(minArea > GetArea(pixelRectangle))
				{
					// The kept rectangle's location belongs to the rotated stroke; its width and
					// height give the tight extent.
					smallestRectangle = pixelRectangle;
					minArea = GetArea(pixelRectangle);
					minArea = GetArea(pixelRectangle);
				}
			}
			return smallestRectangle;
		}
		//used
		private float GetArea(Rectangle rectangle)
		{
			// The integer product of the two sides, returned as a float.
			return rectangle.Height * rectangle.Width;
		}
		//used
		private Rectangle GetPixelRectangle(Stroke stroke, InkOverlay ink)
		{
			// Width and height are distances between converted corners, so they are in pixels; the
			// origin is the converted top-left corner.
			Rectangle boundingBox = stroke.GetBoundingBox();
			Point p1 = GetPixedPointFromStrokePoint(new Point(boundingBox.Left,boundingBox.Top),ink);
			Point p2 = GetPixedPointFromStrokePoint(new Point(boundingBox.Left,boundingBox.Top + boundingBox.Height),ink);
			Point p3 = GetPixedPointFromStrokePoint(new Point(boundingBox.Left + boundingBox.Width,boundingBox.Top),ink);
			int width = GetDistance(p1,p3);
			int height = GetDistance(p1,p2);
			Rectangle pixelRectangle = new Rectangle(p1,new Size(width,height));
			return pixelRectangle;
		}
		//used
		public int GetDistance(Point x, Point y)
		{
			// Euclidean distance truncated to an int, e.g. (0,0) to (3,4) gives 5 and (0,0) to
			// (1,1) gives 1.
			return (int)Math.Sqrt(((x.X-y.X)*(x.X-y.X)) + ((x.Y-y.Y)*(x.Y-y.Y)));
		}
		//used
		protected int GetEnclosingRectangleWidth(Stroke stroke, InkOverlay ink)
		{
			// Pixel distance between the converted top-left and top-right corners of the
			// axis-aligned ink box.
			Rectangle boundingBox = stroke.GetBoundingBox();
			Point p1 = GetPixedPointFromStrokePoint(boundingBox.Location,ink);
			Point p3 = GetPixedPointFromStrokePoint(new Point(boundingBox.X + boundingBox.Width,boundingBox.Y),ink);
			return GetDistance(p3,p1);
		}
		//used
		protected int GetEnclosingRectangleHeight(Stroke stroke, InkOverlay ink)
		{
			// Pixel distance down the left edge of the same box, giving the height.
			Rectangle boundingBox = stroke.GetBoundingBox();
			Point p1 = GetPixedPointFromStrokePoint(boundingBox.Location,ink);
			Point p2 = GetPixedPointFromStrokePoint(new Point(boundingBox.X,boundingBox.Y + boundingBox.Height),ink);
			return GetDistance(p2,p1);
		}
		/// <summary>
		/// True only when both strokes have the same number of points and every point matches in
		/// order.
		/// </summary>
		protected bool IsStrokeEqual(Stroke s1, Stroke s2)
		{
			Point[] points1 = s1.GetPoints();
			Point[] points2 = s2.GetPoints();
			if(points1.Length == points2.Length)
			{
				for(int i = 0;i<points2.Length;i++)
				{
					if(points1[i].X != points2[i].X || points1[i].Y != points2[i].Y)
						return false;
				}
				return true;
			}
			return false;
		}
		protected bool IsStrokeIntersect(Stroke s, Strokes strokes)
		{
			// FindIntersections reports the places where s crosses any of the given strokes; a
			// single one is enough.
			float[] intersects = s.FindIntersections(strokes);
			if(intersects.Length>0)
				return true;
			return false;
		}


		/// <summary>
		/// Classifies the stroke again on each call, replacing _shapeRecognizer.
		/// </summary>
		protected bool IsStrokeRepresentsLine(Stroke stroke, InkOverlay ink)
		{
			GeometricShape shape =GetGeometricShape(GetAllPixelPoints(stroke,ink),GetEnclosingRectangle(stroke,ink)); 
			if(shape.Shape == GeometricShapeEnum.Line)
				return true;
			return false;
		}
		/// <summary>
		/// The line strokes of the ink whose slope between their ends, in pixels and taken
		/// absolute, lies from min to max.
		/// </summary>
		protected ArrayList GetStrokesBySlopeRange(float min, float max, InkOverlay ink)
		{
			// Both limits are inclusive, and every stroke on the overlay is classified again, so
			// the cost grows with the number of strokes.
			ArrayList strokes = new ArrayList();
			foreach(Stroke stroke in ink.Ink.Strokes)
			{
				if(IsStrokeRepresentsLine(stroke,ink))
				{
					float slope = GetLineSlope(stroke,ink);
					if(slope >= min && slope <= max)
						strokes.Add(stroke);
				}
			}
			return strokes;
		}
		/// <summary>
		/// The line strokes of the ink whose absolute pixel slope is above min.
		/// </summary>
		protected ArrayList GetStrokesByMinSlopeLimit(float min, InkOverlay ink)
		{
			ArrayList strokes = new ArrayList();
			foreach(Stroke stroke in ink.Ink.Strokes)
			{
				// Unlike GetStrokesBySlopeRange, the limit here is exclusive, so a slope equal to
				// min is left out.
				if(IsStrokeRepresentsLine(stroke,ink) && GetLineSlope(stroke,ink) > min)
					strokes.Add(stroke);
			}
			return strokes;
		}
		/// <summary>
		/// The absolute slope between the first and last point of the stroke, in pixels.
		/// </summary>
		private float GetLineSlope(Stroke stroke, InkOverlay ink)
		{
			// Only the two end points count, so a slightly bent stroke that was classified as a
			// line gets the slope of its chord.
			Point begin = GetPixedPointFromStrokePoint(stroke.GetPoint(0),ink);
			Point end = GetPixedPointFromStrokePoint(stroke.GetPoint(stroke.GetPoints().Length - 1),ink);
			return Math.Abs(ShapeRecognizer.GetSlope(new ConvexHull.Point(begin.X,begin.Y),new ConvexHull.Point(end.X,end.Y)));
		}
		#endregion
	}
}
