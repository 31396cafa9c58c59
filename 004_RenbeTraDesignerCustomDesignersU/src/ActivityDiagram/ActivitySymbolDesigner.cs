/*
 * Renders an activity symbol as a rounded rectangle across the designer bounds, filled with a
 * diagonal green gradient, then centres the shape's title on it. The NewDrawing attribute names
 * the outline-only class that draws the same rounded rectangle while a new symbol is being
 * created.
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
    [NewDrawing(typeof(NewActivitySymbolDrawing))]
	public class ActivitySymbolDesigner : SymbolDesigner
	{ 

		/// <summary>
		/// default constructer with shape.
		/// </summary>
		/// <param name="shape">.</param>
        public ActivitySymbolDesigner(SymbolShape shape, object parent)
            : base(shape, parent)
		{
		
		} //end ActivitySymbol
        public override void Render(Graphics g)
        {
            DrawRoundRect RoundRect = new DrawRoundRect(this.Bounds, 5, Pens.Black);
            // The brush is built on each paint and disposed once the fill is done; its 45 degree
            // angle across Bounds makes the colour blend run diagonally.
            using (LinearGradientBrush bruch = new LinearGradientBrush(this.Bounds, Color.GreenYellow, Color.LightGreen, 45.0f, true))
            {
                RoundRect.Render(g, bruch);
            }
            // The title is drawn after the fill so it sits on top of it.
            GraphicsUtility.DrawBothCenteredText(g, this.Bounds, base.Shape.Title, GraphicsUtility.DefaultFont);
        }//end Render 
	}//end ActivitySymbol 
}//end namespace ActivityDiagram
