using System.Drawing;

namespace RenbeTra.Designer.Component.Utilities
{
	/// <summary>
	/// A diamond inscribed in a rectangle: its corners are the middles of the rectangle's edges.
	/// </summary>
	public class DrawDiamond
	{
		#region Attributes
		private Rectangle _Rect;
		private Pen _Pen;
		#endregion Attributes

		#region Constructor
		public DrawDiamond(Rectangle rect, Pen pen)
		{
			_Rect = rect;
			_Pen = pen;
		}
		#endregion Constructor

		/// <summary>
		/// Fills the diamond with brush, unless it is null, then outlines it with the pen.
		/// </summary>
		public void Render(Graphics g, Brush brush)
		{
			int midX = _Rect.Left + _Rect.Width / 2;
			int midY = _Rect.Top + _Rect.Height / 2;
			Point[] points = {new Point(midX, _Rect.Top),
							  new Point(_Rect.Right, midY),
							  new Point(midX, _Rect.Bottom),
							  new Point(_Rect.Left, midY)};
			if (brush != null)
				g.FillPolygon(brush, points);
			g.DrawPolygon(_Pen, points);
		}
	}
}
