/*
 * Ellipse shape for a use case, sized 150 by 50 when created, that suggests which shape should
 * follow it.
 */
using System;
using System.Xml;

using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.UseCaseDiagram
{
	public class UseCaseSymbol:EllipseShape
	{
		public const int DEFAULT_WIDTH = 150;
		public const int DEFAULT_HEIGHT = 50;

		public UseCaseSymbol(object parent):base(parent)
		{
			Width = DEFAULT_WIDTH;
			Height = DEFAULT_HEIGHT;
		}
		
		public override string Name
		{
			get
			{
				return "Use Case";
			}
		}

		public override Type NextProbableShape()
		{
			// When LastSymbol(1) returns a symbol, the suggestion is an ActorUseCaseConnector;
			// when it returns null, it is an ActorSymbol.
			SymbolShape sym = BaseList.LastSymbol(1);

			if(sym != null)
				return typeof(ActorUseCaseConnector);
			else
				return typeof(ActorSymbol);
		}

		public override bool FromXml(XmlElement element)
		{
			return base.FromXml (element);
		}
	}
}
