/*
 * Creates an anchor of the type the connector names, through a constructor taking connector,
 * symbol, x, y and parent.
 */
using System;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.Builders
{
	/// <summary>
	/// Summary description for AnchorBuilder.
	/// </summary>
	public class AnchorBuilder
	{
		public static AnchorShape Build(ConnectorShape con, SymbolShape symbol, int x, int y, object parent)
		{
			Type type = con.GetAnchorType();
			return (AnchorShape) Activator.CreateInstance(type,new object[]{con, symbol, x, y, parent});
		}	
	}
}
