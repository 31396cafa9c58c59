/*
 * Renders a synchronization bar as a rounded rectangle 6 pixels high across the designer's width,
 * filled with the diagonal green gradient. The shape's title is then centred over the full bounds.
 * The NewDrawing attribute names the preview class that draws the same 6-pixel bar without a fill.
 */
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D; 
using RenbeTra.Designer.Component.BaseDesigners;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Attributes;
using RenbeTra.ObjectModel.Base;
using System.Windows.Forms;

namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ActivityDiagram
{
    [NewDrawing(typeof(NewSynchronizationBarSymbolDrawing))]
    public class SynchronizationBarSymbolDesigner : SymbolDesigner
    {
        public SynchronizationBarSymbolDesigner(SymbolShape shape, object parent)
            : base(shape, parent)
        {

        }//end constructor

        public override void Render(Graphics g)
        {
            // The height is fixed at 6, so resizing the shape vertically moves only the area the
            // title is centred in, not the bar.
            Rectangle Rect = new Rectangle(Bounds.X,
            Bounds.Y, Bounds.Width, 6);
            DrawRoundRect RoundRect = new DrawRoundRect(Rect, 1, Pens.Black);

            using (LinearGradientBrush bruch = new LinearGradientBrush(this.Bounds, Color.GreenYellow, Color.LightGreen, 45.0f, true))
            {
                RoundRect.Render(g, bruch);
            }
            GraphicsUtility.DrawBothCenteredText(g, this.Bounds, base.Shape.Title, GraphicsUtility.DefaultFont);
        }//end Render
    }
}
