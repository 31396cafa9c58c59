/*
 * The anchor type MessageConnector asks for; it only forwards its arguments to AnchorShape.
 */
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.UseCaseDiagram
{
	public class ObjectAnchor : AnchorShape
	{
        public ObjectAnchor(ConnectorShape con, SymbolShape shape, int X, int Y, object parent) : base(con, shape, X, Y, parent)
        {
        }
	}
}
