/*
 * Use-case anchor that adds nothing to AnchorShape beyond its own type.
 */
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.UseCaseDiagram
{
	public class UseCaseAnchor:AnchorShape
	{
		public UseCaseAnchor(ConnectorShape con,SymbolShape shape,
			int X,int Y,object parent)
			:base(con,shape,X,Y,parent)
		{
		}
	}
}
