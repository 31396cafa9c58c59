/*
 * Previews a new synchronization bar as a rounded rectangle at the inherited _Rect's position and
 * width. Its height is fixed at 6 pixels however far the drag extends vertically, and no brush is
 * passed.
 */
using System.Drawing;
using RenbeTra.ObjectModel.Base;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.Designer.Component.BaseDesigners;

namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ActivityDiagram
{
	public class NewSynchronizationBarSymbolDrawing : NewSymbolDrawing
	{
        public override void Render(Graphics g)
        {
            Rectangle Rect = new Rectangle(_Rect.X,
            _Rect.Y, _Rect.Width, 6);
            DrawRoundRect RoundRect = new DrawRoundRect(Rect, 1, Pens.Black);
            RoundRect.Render (g, null); 
        }//end Render
	}
}
