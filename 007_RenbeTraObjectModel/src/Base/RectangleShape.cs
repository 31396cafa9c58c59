namespace RenbeTra.ObjectModel.Base
{
	/// <summary>
	/// Summary description for RectangleShape.
	/// </summary>
	public abstract class RectangleShape : SymbolShape
	{
		/// <summary>
		/// Base for symbols drawn as a rectangle.
		/// </summary>
		protected RectangleShape(object parent):base(parent){}
	}
}
