/*
 * Plain symbol whose only change from SymbolShape is its Name, "ActivityState"; sizing, anchors
 * and XML come from the base.
 */
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.ActivityDiagram
{
	/// <summary>
	/// Summary description for ActivityStateSymbol.
	/// </summary>
	public class ActivityStateSymbol : SymbolShape
	{
		public ActivityStateSymbol(object parent) : base(parent)
		{
		}

		public override string Name
		{
			get { return "ActivityState"; }
		}
	}
}
