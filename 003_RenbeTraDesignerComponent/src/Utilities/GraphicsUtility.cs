using System;
using System.Drawing;

namespace RenbeTra.Designer.Component.Utilities
{
	/// <summary>
	/// Fonts, text placement and arrows shared by the designers. Text is drawn in black.
	/// </summary>
	public static class GraphicsUtility
	{
		#region Constants
		/// <summary>
		/// Arrowhead size: 10 pixels along the line, 5 either side of it.
		/// </summary>
		private const int ARROW_LENGTH = 10;
		private const int ARROW_HALF_WIDTH = 5;
		#endregion Constants

		#region Fonts
		public static readonly Font DefaultFont = new Font(FontFamily.GenericSansSerif, 8.25f);
		public static readonly Font DefaultBoldFont = new Font(FontFamily.GenericSansSerif, 8.25f, FontStyle.Bold);
		public static readonly Font SmallFont = new Font(FontFamily.GenericSansSerif, 6.75f);
		#endregion Fonts

		#region Text
		/// <summary>
		/// Draws text centred on the point (x, y), e.g. a connector title on its midpoint.
		/// </summary>
		public static void DrawBothCenteredText(Graphics g, int x, int y, string text, Font font)
		{
			if (text == null || text.Length == 0)
				return;
			SizeF size = g.MeasureString(text, font);
			g.DrawString(text, font, Brushes.Black, x - size.Width / 2, y - size.Height / 2);
		}

		/// <summary>
		/// Draws text centred horizontally and vertically in rect, wrapped to its width.
		/// </summary>
		public static void DrawBothCenteredText(Graphics g, Rectangle rect, string text, Font font)
		{
			DrawText(g, rect, text, font, StringAlignment.Center);
		}

		/// <summary>
		/// Draws text centred horizontally from the top of rect, e.g. a caption under a figure.
		/// </summary>
		public static void DrawHorizontallyCenteredText(Graphics g, Rectangle rect, string text, Font font)
		{
			DrawText(g, rect, text, font, StringAlignment.Near);
		}

		private static void DrawText(Graphics g, Rectangle rect, string text, Font font, StringAlignment lineAlignment)
		{
			if (text == null || text.Length == 0)
				return;
			using (StringFormat format = new StringFormat())
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = lineAlignment;
				g.DrawString(text, font, Brushes.Black, rect, format);
			}
		}
		#endregion Text

		#region Arrow
		/// <summary>
		/// Draws a line of the given pen width from (x1, y1) to (x2, y2), ending in a triangular
		/// arrowhead whose tip is (x2, y2); filled makes the head solid, otherwise it is outlined.
		/// </summary>
		public static void DrawArrow(Graphics g, int x1, int y1, int x2, int y2, Color color, int width, bool filled)
		{
			double dx = x2 - x1;
			double dy = y2 - y1;
			double length = Math.Sqrt(dx * dx + dy * dy);
			if (length == 0)
				return;
			// Unit vector along the line; (-uy, ux) is across it.
			double ux = dx / length;
			double uy = dy / length;
			PointF tip = new PointF(x2, y2);
			PointF headBase = new PointF((float)(x2 - ux * ARROW_LENGTH), (float)(y2 - uy * ARROW_LENGTH));
			PointF[] head = {tip,
							 new PointF((float)(headBase.X - uy * ARROW_HALF_WIDTH), (float)(headBase.Y + ux * ARROW_HALF_WIDTH)),
							 new PointF((float)(headBase.X + uy * ARROW_HALF_WIDTH), (float)(headBase.Y - ux * ARROW_HALF_WIDTH))};

			using (Pen pen = new Pen(color, width))
			{
				g.DrawLine(pen, x1, y1, headBase.X, headBase.Y);
				if (filled)
				{
					using (SolidBrush brush = new SolidBrush(color))
					{
						g.FillPolygon(brush, head);
					}
				}
				g.DrawPolygon(pen, head);
			}
		}
		#endregion Arrow
	}
}
