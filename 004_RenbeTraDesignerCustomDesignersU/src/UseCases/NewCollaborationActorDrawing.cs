/*
 * Builds a rectangle from _StartPos and _LastPos with CalculationUtility.CreateRectangle and
 * passes its geometry to ActorDesigner.Render with no text and a dim grey colour.
 */
using System.Drawing;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.Designer.Component.BaseDesigners;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.ObjectModel.UseCaseDiagram;

namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.UseCases
{
    public class NewCollaborationActorDrawing : NewSymbolDrawing
    {
        public override void Render(Graphics g)
        {
            Rectangle renderRect = CalculationUtility.CreateRectangle(_StartPos, _LastPos);
            ActorDesigner.Render(g, renderRect.Left, renderRect.Top, renderRect.Width,
                                            renderRect.Height, string.Empty, Color.DimGray);
        }
    }
}
