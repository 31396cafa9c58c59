/*
 * Symbol named "SynchronizationBar"; it starts at SymbolShape's default 100 by 100 size and uses
 * that class's anchor placement.
 */
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.ActivityDiagram
{
	/// <summary>
	/// Summary description for SynchronizationBarSymbol.
	/// </summary>
	public class SynchronizationBarSymbol : SymbolShape
	{
		public SynchronizationBarSymbol(object parent) : base(parent)
		{
		}

		public override string Name
		{
			get { return "SynchronizationBar"; }
		}
	}
}
