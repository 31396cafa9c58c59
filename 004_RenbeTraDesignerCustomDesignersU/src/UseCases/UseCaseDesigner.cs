/*
 * Draws a use case as an ellipse filling the shape bounds, with an offset grey shadow, a white to
 * sky-blue gradient fill, a black outline and the centred title; while a new one is drawn,
 * NewUseCaseDrawing shows a dim grey ellipse outline of the dragged rectangle. Its editor is
 * UseCaseEditor.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using RenbeTra.Designer.Component.Attributes;
using RenbeTra.Designer.Component.BaseDesigners;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Editors;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.UseCases
{
	[NewDrawing(typeof(NewUseCaseDrawing))]
	public class UseCaseDesigner : SymbolDesigner
	{
		public UseCaseDesigner(SymbolShape shape, object parent)
			:base(shape, parent)
		{
			
		}

		public override bool HitTest(Point position)
		{
			return base.HitTest (position);
		}

		public override void Render(Graphics g)
		{
			
				Rectangle bounds = new Rectangle(SymbolShape.X, SymbolShape.Y, SymbolShape.Width, SymbolShape.Height);

				// The shadow is drawn first, shifted 2 right and 3 down with a 6-pixel pen; the
				// fill then covers the part inside the bounds, leaving the visible shadow mainly
				// along the lower right.
				using(Pen shadowPen = new Pen(Color.Gainsboro, 6))
				{
					Rectangle shadowBounds = bounds;
					shadowBounds.Offset(2, 3);
					g.DrawEllipse(shadowPen, shadowBounds);
				}
				
				using(LinearGradientBrush brush = new LinearGradientBrush(
					bounds,
					Color.White,
					Color.SkyBlue,
					45f,
					true
					))
				{
					g.FillEllipse(brush, bounds);
				}

				using(Pen figurePen = new Pen(Color.Black, 2))
				{
					g.DrawEllipse(figurePen, bounds);
				}

				GraphicsUtility.DrawBothCenteredText(g, bounds, SymbolShape.Title, GraphicsUtility.DefaultFont);
		}

		public override IShapeEditor CreateEditor()
		{
			return new RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.UseCase.Editors.UseCaseEditor();
		}
	}

	public class NewUseCaseDrawing : NewSymbolDrawing
	{
		public override void Render(Graphics g)
		{
			Rectangle rect = CalculationUtility.CreateRectangle(_StartPos, _LastPos);
			
			g.DrawEllipse(Pens.DimGray, rect);
		}
	}
}
