/*
 * Draws only the round-cornered outline of a collaboration object on _Rect, passing a null brush
 * and drawing no title, unlike the gradient fill and label that CollaborationObjectDesigner.Render
 * adds.
 */
using System.Drawing;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.Designer.Component.BaseDesigners;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.ObjectModel.UseCaseDiagram;
namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.UseCases
{
    public class NewCollaborationObjectDrawing : NewSymbolDrawing
    {
        public override void Render(Graphics g)
        {
            Font objFont = new Font(GraphicsUtility.DefaultBoldFont, FontStyle.Underline);
            Rectangle usecaseRect = new Rectangle(_Rect.X, _Rect.Y, _Rect.Width, _Rect.Height);
            DrawRoundRect usecaseBorder = new DrawRoundRect(usecaseRect, 1, Pens.Black);
            usecaseBorder.Render(g, null);
            objFont.Dispose();
        }
    }
}
