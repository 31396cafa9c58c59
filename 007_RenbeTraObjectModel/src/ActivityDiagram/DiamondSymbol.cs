/*
 * Symbol named "Diamond" that keeps SymbolShape's rectangular anchor placement, sizing and XML
 * handling unchanged.
 */
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.ActivityDiagram
{
	/// <summary>
	/// Summary description for DiamondSymbol.
	/// </summary>
	public class DiamondSymbol : SymbolShape
	{
		public DiamondSymbol(object parent) : base(parent)
		{
		}

		public override string Name
		{
			get { return "Diamond"; }
		}
	}
}
