/*
 * Draws a UML actor as a stick figure with a gradient head, grey offset shadows and its title
 * below. The static Render is shared: the designer passes the shape's bounds, title and black, and
 * NewActorDrawing passes the dragged rectangle, no text and dim grey. The actor's editor is
 * ActorEditor.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using RenbeTra.Designer.Component.Attributes;
using RenbeTra.Designer.Component.BaseDesigners;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Editors;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.UseCaseDiagram;

namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.UseCases
{
	[NewDrawing(typeof(NewActorDrawing))]
	public class ActorDesigner : SymbolDesigner
	{
		public ActorSymbol Actor
		{
			get { return (ActorSymbol)SymbolShape; }
		}
		
		public ActorDesigner(SymbolShape shape, object parent)
			:base(shape, parent)
		{
		}

		public override bool HitTest(Point position)
		{
			return base.HitTest (position);
		}

		public override void Render(Graphics g)
		{
			Render(g, SymbolShape.X, SymbolShape.Y, SymbolShape.Width, SymbolShape.Height, SymbolShape.Title, Color.Black);
		}

		public static void Render(Graphics g, int left, int top, int width, int height, string text, Color penColor)
		{
			// Below 30 pixels in width or height only a 2-pixel outline rectangle is drawn.
			if(width < 30 || height < 30)
			{
				using(Pen boundsPen = new Pen(penColor, 2))
				{
					g.DrawRectangle(boundsPen, left, top, width, height);
				}

				return;
			}
			
			int midX = left + width / 2;
			int bottom = top + height;
			int right = left + width;

			// Each shadow stroke is its figure stroke offset by (2, 2), drawn before it in a
			// 4-pixel light grey pen so the figure lies over it.
			using(Pen shadowPen = new Pen(Color.Gainsboro, 4))
			{
				using(Pen figurePen = new Pen(penColor, 2))
				{
					// Proportions follow the height: for top 0, left 0, width 60, height 120, the
					// head is 30 across at x 15 to 45, the arms at y 37 span the full width, the
					// neck ends at y 75 and the legs reach (0, 120) and (60, 120).
					int headDiameter = height / 4;
					int edgeHeight = headDiameter;
					Rectangle headRect = new Rectangle(midX - headDiameter / 2, top, headDiameter, edgeHeight);
					
					Rectangle shadowRect = headRect;
					shadowRect.Offset(2, 2);

					g.DrawEllipse(shadowPen, shadowRect);

					using(LinearGradientBrush brush = new LinearGradientBrush(
						headRect,
						Color.White,
						Color.Silver,
						45f,
						true
						))
					{
						g.FillEllipse(brush, headRect);
					}
					g.DrawEllipse(figurePen, headRect);
					Rectangle innerRect = headRect;
					// Shrinks the head by a fifth of its size on each side; as GDI+ measures
					// angles clockwise, the arc from 45 to 135 degrees is the lower part, a smile.
					innerRect.Inflate(-headDiameter / 5, -edgeHeight / 5);
					g.DrawArc(figurePen, innerRect, 45, 90);

					int bodyHeight = edgeHeight + height / 8;
					int neckBottom = top + edgeHeight + bodyHeight;
					int armsHeight = top + edgeHeight + edgeHeight / 4;

					g.DrawLine(shadowPen, left + 2, armsHeight + 2, right + 2, armsHeight + 2);

					g.DrawLine(shadowPen, midX + 2, top + edgeHeight + 2, midX + 2, neckBottom + 2);
					g.DrawLine(figurePen, midX, top + edgeHeight, midX, neckBottom);
					g.DrawLine(figurePen, left, armsHeight, right, armsHeight);

					g.DrawLine(shadowPen, midX + 2, neckBottom + 2, midX - headDiameter + 2, bottom + 2);
					g.DrawLine(shadowPen, midX + 2, neckBottom + 2, midX + headDiameter + 2, bottom + 2);

					g.DrawLine(figurePen, midX, neckBottom, midX - headDiameter, bottom);
					g.DrawLine(figurePen, midX, neckBottom, midX + headDiameter, bottom);

					if(text.Length > 0)
					{
						// The text area starts at the figure's bottom with the figure's width and
						// height; it is skipped for empty text, which the preview always passes.
						Rectangle dispRect = new Rectangle(left, bottom, width, height);
						GraphicsUtility.DrawHorizontallyCenteredText(g, dispRect, text, GraphicsUtility.DefaultFont);
					}
				}
			}
		}

		public override IShapeEditor CreateEditor()
		{
			return new RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.UseCase.Editors.ActorEditor();
		}
	}

	public class NewActorDrawing : NewSymbolDrawing
	{
		public override void Render(Graphics g)
		{
			Rectangle bounds = CalculationUtility.CreateRectangle(_StartPos, _LastPos);
			ActorDesigner.Render(g, bounds.Left, bounds.Top, bounds.Width, bounds.Height, string.Empty, Color.DimGray);
		}
	}
}
