/*
 * Renders a decision diamond inside the designer bounds with the same diagonal green gradient as
 * the activity symbol, then centres the shape's title on it. The NewDrawing attribute names the
 * outline-only class used while a new diamond is being drawn.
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
    [NewDrawing(typeof(NewDiamondSymbolDrawing))]
	public class DiamondSymbolDesigner : SymbolDesigner
	{ 

        public DiamondSymbolDesigner(SymbolShape shape, object parent)
            : base(shape, parent)
		{
		
		} //end DiamondSymbol 
		

        public override void Render(Graphics g)
        {
            DrawDiamond Diamond = new DrawDiamond(this.Bounds, Pens.Black);

            // The gradient brush is created and disposed within each paint, and the fill comes
            // before the text so the title stays visible above it.
            using (LinearGradientBrush bruch = new LinearGradientBrush(this.Bounds, Color.GreenYellow, Color.LightGreen, 45.0f, true))
            {
                Diamond.Render(g, bruch);
            }
            GraphicsUtility.DrawBothCenteredText(g, this.Bounds, base.Shape.Title, GraphicsUtility.DefaultFont);
        }//end Render

    } //end DiamondSymbol

} //end namespace ActivityDiagram
