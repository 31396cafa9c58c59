/*
 * Symbol whose anchors sit on the ellipse inscribed in its box. The point starts at the partner
 * anchor's offset from the centre and is walked back along the line toward the centre until it
 * falls inside the ellipse.
 */
using System;
using RenbeTra.ObjectModel.Helper;

namespace RenbeTra.ObjectModel.Base
{
	/// <summary>
	/// Summary description for EllipseShape.
	/// </summary>
	public abstract class EllipseShape : SymbolShape
	{
		#region Constants
		#endregion

		#region Internal data
		#endregion

		#region Properties
		#endregion

		protected EllipseShape(object parent) : base(parent)
		{
		}

		protected override void AdjustAnchorPosition(AnchorShape anchorShape)
		{
			int centerX = (Right + X) / 2;
			int centerY = (Bottom + Y) / 2;
			// Width / 2 is integer division, so a width of 31 gives a radius of 15.
			double xRadius = Width / 2;
			double yRadius = Height / 2;

			double x2 = anchorShape.Other.X - centerX;
			double y2 = anchorShape.Other.Y - centerY;

			double dx = 0;
			double dy = 0;


			if (x2 == 0.0)
				if (anchorShape.Other.Y < centerY)
					y2 = -yRadius;
				else
					y2 = yRadius;
			else
				if (y2 == 0.0)
				if (anchorShape.Other.X < centerX)
					x2 = -xRadius;
				else
					x2 = xRadius;
			else
			{
				double ratio1 = Math.Abs(y2 / x2);
				double ratio2 = Math.Abs(x2 / y2);

				// The axis with the larger offset steps by 1 and the other steps by the smaller
				// ratio, so each step stays on the line to the centre.
				if (ratio1 > ratio2)
				{
					dx = x2 > 0 ? -ratio2 : ratio2;
					dy = y2 > 0 ? -1 : 1;
				}
				else if (ratio1 < ratio2)
				{
					dy = y2 > 0 ? -ratio1 : ratio1;
					dx = x2 > 0 ? -1 : 1;
				}
				else
				{
					// On a diagonal both axes step one unit toward the centre.
					dx = x2 > 0 ? -1 : 1;
					dy = y2 > 0 ? -1 : 1;
				}

				int i = 0;
	
				// Reposition until the point lies inside the ellipse.
				while (i++ <= 5000)
				{
					double result = CalculateEllipse(x2, y2, xRadius, yRadius);
					// Example: a 100 by 60 box at the origin and a partner at (150,130) give x2 =
					// y2 = 100. Stepping by -1 stops at 25, which places the anchor at (75,55);
					// 5000 steps cap the walk.
					if (result < 0.995)
					{
						break;
					}
					x2 += dx;
					y2 += dy;
				}
	
			}
			MoveAnchor(anchorShape, centerX + (int)x2, centerY + (int)y2);
		}

		private double CalculateEllipse(double x, double y, double a, double b)
		{
			return x*x/(a*a) + y*y/(b*b);
		}
	}
}
