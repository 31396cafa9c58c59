/*
 * Symbol named "FinalState"; everything beyond the name, including the 30 by 30 minimum size,
 * comes from SymbolShape.
 */
using System;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.ActivityDiagram
{
	/// <summary>
	/// Summary description for FinalStateSymbol.
	/// </summary>
	public class FinalStateSymbol : SymbolShape
	{
		public FinalStateSymbol(object parent) : base(parent)
		{
		}

		public override string Name
		{
			get { return "FinalState"; }
		}
	}
}
