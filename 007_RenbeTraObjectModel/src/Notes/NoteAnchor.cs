/*
 * The anchor type NoteConnector requests through GetAnchorType; it only forwards its arguments to
 * AnchorShape.
 */
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.Notes
{
    public class NoteAnchor : AnchorShape
    {
        public NoteAnchor(ConnectorShape con, SymbolShape shape, int X, int Y, object parent) : base(con, shape, X, Y, parent)
        {

        }
    }
}
