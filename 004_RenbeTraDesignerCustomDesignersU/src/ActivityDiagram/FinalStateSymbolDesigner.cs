/*
 * Draws a final-state marker as a solid black disc inside a black ring. The instance Render passes
 * the shape's position and width to the static Render, and the creation preview calls that same
 * static method with a dragged rectangle, so both paths share one drawing routine. The figure is
 * always a circle whose diameter is the width argument.
 */
using System.ComponentModel;
using System.Drawing; 
using System.Drawing.Drawing2D; 
using RenbeTra.Designer.Component.BaseDesigners; 
using RenbeTra.Designer.Component.Designers;  
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.Designer.Component.Attributes;
using RenbeTra.ObjectModel.Base;
using System.Windows.Forms;

namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ActivityDiagram
{
    [NewDrawing(typeof(NewFinalStateSymbolDrawing))]
	public class FinalStateSymbolDesigner : SymbolDesigner
	{ 

        public FinalStateSymbolDesigner(SymbolShape shape, object parent)
            : base(shape, parent)
		{
		
		} //end FinalStateSymbol
        public override void Render(Graphics g)
        {
            Render(g, base.SymbolShape.X, base.SymbolShape.Y,
                base.SymbolShape.Width, base.SymbolShape.Width, base.SymbolShape.Title, Color.Black);
        }//end Render 


        public static void Render(Graphics g, int left, int top, int width, int height,
        string text, Color penColor)
        {
            // offsetBorder is the gap in pixels between the outer ring and the inner disc on each
            // side.
            int offsetBorder = 2;
            // A zero width is raised to 5 (2 * 2 + 1), which leaves an inner disc 1 pixel across:
            // 5 - 4 = 1.
            if (width == 0)
                width = offsetBorder * 2 + 1;

            int outerWidth;
            if ((width - offsetBorder * 2) == 0 || ((width - offsetBorder * 2)) < 0)
                outerWidth = width;
            else
                outerWidth = (width - offsetBorder * 2);

            // The outer square is width by width at (left, top), and the inner one is inset by 2
            // on every side; for example, left 10 and width 20 give an inner square at 12 that is
            // 16 wide.
            Rectangle Rect = new Rectangle(left, top, width, width);
            Rectangle outerRect = new Rectangle(left + offsetBorder, top + offsetBorder,
                width - offsetBorder * 2, width - offsetBorder * 2);

            // The ring around the outer square is drawn first, then the inner disc is filled, then
            // it gets its own 2-pixel outline, so a thin gap may show between ring and disc.
            using (Pen pen = new Pen(System.Drawing.Color.Black, 2))
            {
                g.DrawEllipse(pen, Rect);
            }
            // Both gradient stops are black, so this brush fills solid black.
            using (LinearGradientBrush bruch = new LinearGradientBrush(Rect, System.Drawing.Color.Black,
                System.Drawing.Color.Black, 45.0f, true))
            {
                g.FillEllipse(bruch, outerRect);
            }
            using (Pen pen = new Pen(System.Drawing.Color.Black, 2))
            {
                g.DrawEllipse(pen, outerRect);
            }
            // The text is centred over the full outer square; the creation preview passes
            // String.Empty here.
            GraphicsUtility.DrawBothCenteredText(g, Rect, text, GraphicsUtility.DefaultFont);
        }//end Render

    } //end FinalStateSymbol

} //end namespace ActivityDiagram
