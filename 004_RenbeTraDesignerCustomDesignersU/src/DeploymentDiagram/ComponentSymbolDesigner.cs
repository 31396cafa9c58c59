/*
 * Draws a deployment component as a round-cornered box with two small tabs across its left edge,
 * all filled with a diagonal green gradient and titled in the centre. The NewDrawing attribute
 * names NewComponentDrawing, which draws the same outline without fill.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using RenbeTra.ObjectModel.Base;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.Designer.Component.Attributes;
using RenbeTra.Designer.Component.BaseDesigners;
namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.DeploymentDiagram
{
    [NewDrawing(typeof(NewComponentDrawing)) ]
    public class ComponentSymbolDesigner : SymbolDesigner
    {
        public ComponentSymbolDesigner(SymbolShape shape, object parent) :
            base(shape, parent)
        {
        }
        public override void Render(Graphics g)
        {
            // Tab sizes derive from a fifth of the height: for a 50 px tall box h is 10, so both
            // tabs are 40 by 10, start 20 px left of the box and sit 10 and 30 px below its top,
            // centred on the left edge.
            int h = Bounds.Height / 5;
            int h2 = h * 4;
            int y0 = Bounds.Y + h;
            int y1 = Bounds.Y + 3 * h;
            int x0 = Bounds.X - (2 * h);
            Rectangle drawRect = new Rectangle(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);
            Rectangle drawArrow1 = new Rectangle(x0, y0, h2, h);
            Rectangle drawArrow2 = new Rectangle(x0, y1, h2, h);
            DrawRoundRect drawRectangle = new DrawRoundRect(drawRect, 1, Pens.Black);
            DrawRoundRect drawArrow1Rectangle = new DrawRoundRect(drawArrow1, 1, Pens.Black);
            DrawRoundRect drawArrow2Rectangle = new DrawRoundRect(drawArrow2, 1, Pens.Black);
            using (LinearGradientBrush brush = new LinearGradientBrush(Bounds, Color.GreenYellow, Color.LightGreen, 45f, true))
            {
                drawRectangle.Render(g, brush);
                drawArrow1Rectangle.Render(g, brush);
                drawArrow2Rectangle.Render(g, brush);
            }
            GraphicsUtility.DrawBothCenteredText(g, Bounds, base.Shape.Title, GraphicsUtility.DefaultFont);
        }
    }
}
