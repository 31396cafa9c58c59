/*
 * The anchor type DependencyConnector asks for; it only forwards its arguments to AnchorShape.
 */
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.ClassDiagram
{
    public class DependencyAnchor : AnchorShape
    {
        public DependencyAnchor(ConnectorShape con, SymbolShape shape, int X, int Y, object parent) : base(con, shape, X, Y, parent)
        {
        }
    }
}
