/*
 * Draws an initial-state marker as a solid black circle with a 2-pixel black outline. The instance
 * Render passes the shape's position and width to the static Render, which the creation preview
 * also calls with a dragged rectangle. The circle's diameter always comes from the width argument.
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
    [NewDrawing(typeof(NewInitialStateSymbolDrawing))]
    public class InitialStateSymbolDesigner : SymbolDesigner
	{ 

        public InitialStateSymbolDesigner(SymbolShape shape, object parent)
            : base(shape, parent)
		{
		
		} 

        public override void Render(Graphics g)
        {
            Render(g, base.SymbolShape.X, base.SymbolShape.Y,
                base.SymbolShape.Width, base.SymbolShape.Width, base.SymbolShape.Title, Color.Black);
        }//end Render  

        public static void Render(Graphics g, int left, int top, int width, int height,
        string text, Color penColor)
        {
            // A zero width becomes 1 so the circle still has a one-pixel square to fill.
            if (width == 0)
                width = 1;

            Rectangle Rect = new Rectangle(left, top, width, width);
            // Both gradient stops are black, giving a solid fill; the outline is drawn after the
            // fill so it lies on top, and the text is then centred over the same square.
            using (LinearGradientBrush bruch = new LinearGradientBrush(Rect, System.Drawing.Color.Black,
                System.Drawing.Color.Black, 45.0f, true))
            {
                g.FillEllipse(bruch, Rect);
            }
            using (Pen pen = new Pen(System.Drawing.Color.Black, 2))
            {
                g.DrawEllipse(pen, Rect);
            }
            GraphicsUtility.DrawBothCenteredText(g, Rect, text, GraphicsUtility.DefaultFont);
        }//end Render 

    } //end InitialStateSymbol  

} //end namespace ActivityDiagram
