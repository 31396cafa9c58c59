/*
 * Draws the component outline for NewComponentDrawing, repeating the box and two tab geometry of
 * ComponentSymbolDesigner.Render but on _Rect, with a null brush and without the title.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using RenbeTra.ObjectModel.Base;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.Designer.Component.Attributes;
using RenbeTra.Designer.Component.BaseDesigners;
namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.DeploymentDiagram
{
    public class NewComponentDrawing : NewSymbolDrawing
    {
        #region INewDrawing Members
        public override void Render(Graphics g)
        {
            // This arithmetic matches ComponentSymbolDesigner.Render, so a change to one should be
            // made to the other; a _Rect under 5 px tall gives h of 0 and tabs with no size.
            int h = _Rect.Height / 5;
            int h2 = h * 4;
            int y0 = _Rect.Y + h;
            int y1 = _Rect.Y + 3 * h;
            int x0 = _Rect.X - (2 * h);
            Rectangle drawRect = new Rectangle(_Rect.X, _Rect.Y, _Rect.Width, _Rect.Height);
            Rectangle drawArrow1 = new Rectangle(x0, y0, h2, h);
            Rectangle drawArrow2 = new Rectangle(x0, y1, h2, h);
            DrawRoundRect drawRectangle = new DrawRoundRect(drawRect, 1, Pens.Black);
            DrawRoundRect drawArrow1Rectangle = new DrawRoundRect(drawArrow1, 1, Pens.Black);
            DrawRoundRect drawArrow2Rectangle = new DrawRoundRect(drawArrow2, 1, Pens.Black);
            drawRectangle.Render(g, null);
            drawArrow1Rectangle.Render(g, null);
            drawArrow2Rectangle.Render(g, null);
        }
        #endregion
    }
}
