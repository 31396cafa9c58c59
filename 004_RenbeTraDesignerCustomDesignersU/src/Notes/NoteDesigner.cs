/*
 * Draws a note as a white sheet with a folded top-right corner, a grey drop shadow and its title
 * centred inside; its editor is a plain EditorBase.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using RenbeTra.Designer.Component.BaseDesigners;
using RenbeTra.Designer.Component.Editors;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.ObjectModel.Base;


namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.Notes
{
	public class NoteDesigner : SymbolDesigner
	{
		private const int EDGE = 10;
		private const int SHADOW_WIDTH = 4;
		
		public NoteDesigner(SymbolShape shape, object parent)
			:base(shape, parent)
		{
		}

		public override void Render(Graphics g)
		{
			using(GraphicsPath path = new GraphicsPath())
			{
				// The right shadow starts EDGE below the top so it stays clear of the cut corner;
				// the bottom strip, shifted SHADOW_WIDTH right, meets it in an L.
				Rectangle right = new Rectangle(Bounds.Right, Bounds.Top + EDGE,
					SHADOW_WIDTH, Bounds.Height - EDGE);

				Rectangle bottom = new Rectangle(Bounds.Left + SHADOW_WIDTH, Bounds.Bottom,
					Bounds.Width, SHADOW_WIDTH);

				g.FillRectangle(Brushes.Gainsboro, right);
				g.FillRectangle(Brushes.Gainsboro, bottom);
				
				g.FillRectangle(Brushes.White, Bounds);

				Point[] points = new Point[]
				{
					new Point(Bounds.Left, Bounds.Top),
					new Point(Bounds.Right - EDGE, Bounds.Top),
					new Point(Bounds.Right, Bounds.Top + EDGE),
					new Point(Bounds.Right, Bounds.Bottom),
					new Point(Bounds.Left, Bounds.Bottom),
					new Point(Bounds.Left, Bounds.Top)					
				};

				path.AddLines(points);

				// The figure stays open, so GDI+ joins this line to the previous end along the top
				// edge; for Bounds (0, 0, 100, 60) the fold runs (90, 0), (90, 10), (100, 10).
				path.AddLine(
					Bounds.Right - EDGE,
					Bounds.Top,
					Bounds.Right - EDGE,
					Bounds.Top + EDGE);

				path.AddLine(
					Bounds.Right - EDGE, 
					Bounds.Top + EDGE, 
					Bounds.Right, 
					Bounds.Top + EDGE);

				g.DrawPath(Pens.Black, path);
				GraphicsUtility.DrawBothCenteredText(g, Bounds, Shape.Title, GraphicsUtility.DefaultFont);
			}
		}

		public override IShapeEditor CreateEditor()
		{
			return new Component.Editors.EditorBase();
		}
	}
}
