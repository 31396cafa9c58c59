namespace RenbeTra.ObjectModel.Base
{
	/// <summary>
	/// Summary description for DiamondShape.
	/// </summary>
	public abstract class DiamondShape : SymbolShape
	{
		/// <summary>
		/// Base for symbols drawn as a diamond.
		/// </summary>
		protected DiamondShape(object parent) : base(parent) {}
	}
}
