/*
 * Draws the preview of an activity symbol being created: a rounded rectangle at the inherited
 * _Rect, given no brush, unlike the gradient fill the finished symbol uses.
 */
using System.Drawing;
using RenbeTra.ObjectModel.Base;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.Designer.Component.BaseDesigners;

namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ActivityDiagram
{
	public class NewActivitySymbolDrawing : NewSymbolDrawing
	{
        public override void Render(Graphics g)
        {
            DrawRoundRect RoundRect = new DrawRoundRect(_Rect, 5, Pens.Black);
            RoundRect.Render (g, null);
        }//end Render
	}
}
