/*
 * Creates a symbol of the given type through the shape list, places it at the given point and adds
 * it to that list.
 */
using System;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.Builders
{
	/// <summary>
	/// Summary description for SymbolBuilder.
	/// </summary>
	public class SymbolBuilder
	{
		public static SymbolShape Build(Model model, Type symbolType, int x, int y)
		{
			SymbolShape symbol = (SymbolShape) model.ShapeList.New(symbolType);
			symbol.X = x;
			symbol.Y = y;
			model.ShapeList.Add(symbol);
			return symbol;
		}
	}
}
