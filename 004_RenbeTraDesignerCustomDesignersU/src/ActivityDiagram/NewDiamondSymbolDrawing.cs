/*
 * Draws the preview of a decision diamond being created: a diamond at the inherited _Rect, given
 * no brush, unlike the gradient fill the finished symbol uses.
 */
using System.Drawing;
using RenbeTra.ObjectModel.Base;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.Designer.Component.BaseDesigners;

namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ActivityDiagram
{
	public class NewDiamondSymbolDrawing : NewSymbolDrawing
	{
        public override void Render(Graphics g)
        {
            DrawDiamond Diamond = new DrawDiamond(_Rect, Pens.Black);
            Diamond.Render(g, null);
        }//end Render
	}
}
