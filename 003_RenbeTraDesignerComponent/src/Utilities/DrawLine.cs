using System;
using System.Drawing;

namespace RenbeTra.Designer.Component.Utilities
{
	/// <summary>
	/// A connector line from StartPoint to EndPoint: hit testing, and drawing it plain, with an
	/// arrowhead at EndPoint or with a diamond at StartPoint.
	/// </summary>
	public class DrawLine
	{
		#region Attributes
		/// <summary>
		/// Fields, so callers can move one coordinate, e.g. StartPoint.Y += 10.
		/// </summary>
		public Point StartPoint;
		public Point EndPoint;
		public Color Color;
		private int _Width;
		#endregion Attributes

		#region Constructor
		public DrawLine(Point startPoint, Point endPoint, int width, Color color)
		{
			StartPoint = startPoint;
			EndPoint = endPoint;
			_Width = width;
			Color = color;
		}
		#endregion Constructor

		#region Hit Test
		/// <summary>
		/// True when point is at most tolerance pixels from the segment.
		/// </summary>
		public bool IsInLine(Point point, int tolerance)
		{
			double dx = EndPoint.X - StartPoint.X;
			double dy = EndPoint.Y - StartPoint.Y;
			double lengthSquared = dx * dx + dy * dy;
			// Position of the nearest point along the segment, 0 at StartPoint and 1 at EndPoint.
			double t = 0;
			if (lengthSquared > 0)
				t = Math.Max(0, Math.Min(1, ((point.X - StartPoint.X) * dx + (point.Y - StartPoint.Y) * dy) / lengthSquared));
			double nearX = StartPoint.X + t * dx - point.X;
			double nearY = StartPoint.Y + t * dy - point.Y;
			return Math.Sqrt(nearX * nearX + nearY * nearY) <= tolerance;
		}
		#endregion Hit Test

		#region Drawing methods
		public void RenderLine(Graphics g)
		{
			using (Pen pen = new Pen(Color, _Width))
			{
				g.DrawLine(pen, StartPoint, EndPoint);
			}
		}

		/// <summary>
		/// The line with a solid arrowhead at EndPoint.
		/// </summary>
		public void RenderFilledArrow(Graphics g)
		{
			GraphicsUtility.DrawArrow(g, StartPoint.X, StartPoint.Y, EndPoint.X, EndPoint.Y, Color, _Width, true);
		}

		/// <summary>
		/// The line with an outlined (hollow) arrowhead at EndPoint.
		/// </summary>
		public void RenderOpenArrow(Graphics g)
		{
			GraphicsUtility.DrawArrow(g, StartPoint.X, StartPoint.Y, EndPoint.X, EndPoint.Y, Color, _Width, false);
		}

		/// <summary>
		/// The line with a diamond at StartPoint (the aggregation or composition end): one tip on
		/// StartPoint, halfLength along the line to its widest part, halfWidth either side of the
		/// line there. Filled makes it solid, otherwise it is outlined and the line stops at it.
		/// </summary>
		public void RenderLineDiamond(Graphics g, int halfWidth, int halfLength, bool filled)
		{
			double dx = EndPoint.X - StartPoint.X;
			double dy = EndPoint.Y - StartPoint.Y;
			double length = Math.Sqrt(dx * dx + dy * dy);
			if (length == 0)
				return;
			// Unit vector along the line; (-uy, ux) is across it.
			double ux = dx / length;
			double uy = dy / length;
			double midX = StartPoint.X + ux * halfLength;
			double midY = StartPoint.Y + uy * halfLength;
			PointF farTip = new PointF((float)(StartPoint.X + ux * 2 * halfLength), (float)(StartPoint.Y + uy * 2 * halfLength));
			PointF[] diamond = {new PointF(StartPoint.X, StartPoint.Y),
								new PointF((float)(midX - uy * halfWidth), (float)(midY + ux * halfWidth)),
								farTip,
								new PointF((float)(midX + uy * halfWidth), (float)(midY - ux * halfWidth))};

			using (Pen pen = new Pen(Color, _Width))
			{
				g.DrawLine(pen, farTip.X, farTip.Y, EndPoint.X, EndPoint.Y);
				if (filled)
				{
					using (SolidBrush brush = new SolidBrush(Color))
					{
						g.FillPolygon(brush, diamond);
					}
				}
				g.DrawPolygon(pen, diamond);
			}
		}
		#endregion Drawing methods
	}
}
