/*
 * Preview drawn while a connector is dragged. Instead of the base grab handle, it paints a gray
 * arrow from the drag's start point to its latest point.
 */
using RenbeTra.Designer.Component.Designers;
using System.Drawing;
using RenbeTra.Designer.Component.Utilities;

namespace RenbeTra.Designer.Component.BaseDesigners
{
	public class NewConnectorDrawing: NewShapeDrawing
	{
		#region IRenderer Interface Implementation
		public override void Render(Graphics g)
		{
			GraphicsUtility.DrawArrow( g, _StartPos.X, _StartPos.Y, _LastPos.X, _LastPos.Y, Color.Gray, 1, true );
		}
		#endregion IRenderer Interface Implementation
	}
}
