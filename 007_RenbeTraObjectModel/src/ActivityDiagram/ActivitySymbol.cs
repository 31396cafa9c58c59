/*
 * Plain symbol named "Activity"; sizing, anchor placement and XML handling all come from
 * SymbolShape.
 */
using RenbeTra.ObjectModel.Base;
namespace RenbeTra.ObjectModel.ActivityDiagram
{
	/// <summary>
	/// Summary description for ActivitySymbol.
	/// </summary>
	public class ActivitySymbol : SymbolShape
	{
		public ActivitySymbol(object parent) : base(parent)
		{
		}

		public override string Name
		{
			get { return "Activity"; }
		}
	}
}
