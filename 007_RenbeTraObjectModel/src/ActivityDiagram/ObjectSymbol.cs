/*
 * Symbol named "Object", the shape both object connectors auto-create; all other behaviour comes
 * from SymbolShape.
 */
using System;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.ActivityDiagram
{
	/// <summary>
	/// Summary description for ObjectSymbol.
	/// </summary>
	public class ObjectSymbol : SymbolShape
	{
		public ObjectSymbol(object parent) : base(parent)
		{
		}

		public override string Name
		{
			get { return "Object"; }
		}
	}
}
