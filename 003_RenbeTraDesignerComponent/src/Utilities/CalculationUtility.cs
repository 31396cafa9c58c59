using System;
using System.Drawing;

namespace RenbeTra.Designer.Component.Utilities
{
	/// <summary>
	/// Geometry helpers for the designers.
	/// </summary>
	public static class CalculationUtility
	{
		/// <summary>
		/// The side or corner of a rectangle where a point lies.
		/// </summary>
		public enum SideEnum
		{
			Top,
			Bottom,
			Left,
			Right,
			TopLeft,
			TopRight,
			BottomLeft,
			BottomRight
		}

		/// <summary>
		/// The rectangle spanned by two opposite corners given in any order, e.g. (10,40) and
		/// (30,20) give X 10, Y 20, Width 20, Height 20.
		/// </summary>
		public static Rectangle CreateRectangle(Point p1, Point p2)
		{
			return new Rectangle(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y),
				Math.Abs(p1.X - p2.X), Math.Abs(p1.Y - p2.Y));
		}

		/// <summary>
		/// The side of rect on or beyond which point lies; on or past two edges at once it is the
		/// corner between them, e.g. the top-left corner itself is TopLeft. A point inside belongs
		/// to the nearest edge.
		/// </summary>
		public static SideEnum PointOnSide(Rectangle rect, Point point)
		{
			bool left = point.X <= rect.Left;
			bool right = point.X >= rect.Right;
			bool top = point.Y <= rect.Top;
			bool bottom = point.Y >= rect.Bottom;

			if (top && left)
				return SideEnum.TopLeft;
			if (top && right)
				return SideEnum.TopRight;
			if (bottom && left)
				return SideEnum.BottomLeft;
			if (bottom && right)
				return SideEnum.BottomRight;
			if (top)
				return SideEnum.Top;
			if (bottom)
				return SideEnum.Bottom;
			if (left)
				return SideEnum.Left;
			if (right)
				return SideEnum.Right;

			// Inside: the edge at the smallest distance wins.
			int toLeft = point.X - rect.Left;
			int toRight = rect.Right - point.X;
			int toTop = point.Y - rect.Top;
			int toBottom = rect.Bottom - point.Y;
			int min = Math.Min(Math.Min(toLeft, toRight), Math.Min(toTop, toBottom));
			if (min == toTop)
				return SideEnum.Top;
			if (min == toBottom)
				return SideEnum.Bottom;
			if (min == toLeft)
				return SideEnum.Left;
			return SideEnum.Right;
		}
	}
}
