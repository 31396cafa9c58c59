/*
 * Previews a new initial-state symbol. It builds a rectangle from the inherited start and last
 * positions and passes it to the initial-state designer's static Render with no title, so the
 * preview matches the finished circle.
 */
using System;
using System.Drawing;
using RenbeTra.ObjectModel.Base;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.Designer.Component.BaseDesigners;

namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ActivityDiagram
{
	public class NewInitialStateSymbolDrawing : NewSymbolDrawing
	{
        public override void Render(Graphics g)
        {
            Rectangle Rect = CalculationUtility.CreateRectangle(_StartPos, _LastPos);
            InitialStateSymbolDesigner.Render(g, Rect.Left, Rect.Top, Rect.Width, Rect.Height, String.Empty, Color.DimGray);
        }//end Render
	}
}
