using System.Drawing;

namespace RenbeTra.Detection.Drawing
{
	/// <summary>
	/// A straight line between two points, as the detectors test connectors against rectangles.
	/// </summary>
	public class Line
	{
		private Point _BeginPoint;
		private Point _EndPoint;

		public Line(Point begin, Point end)
		{
			_BeginPoint = begin;
			_EndPoint = end;
		}

		public Point BeginPoint
		{
			get { return _BeginPoint; }
		}

		public Point EndPoint
		{
			get { return _EndPoint; }
		}
	}
}
