/*
 * Symbol preview that adds nothing, so it paints the base grab handle.
 */
using RenbeTra.Designer.Component.Designers;

namespace RenbeTra.Designer.Component.BaseDesigners
{
	public class NewSymbolDrawing : NewShapeDrawing
	{
	}
}
