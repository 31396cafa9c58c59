/*
 * The anchor type DeploymentConnector requests through GetAnchorType; it only forwards connector,
 * symbol, position and parent to AnchorShape.
 */
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.DeploymentDiagram
{
	/// <summary>
	/// Summary description for DeploymentAnchor.
	/// </summary>
	public class DeploymentAnchor : AnchorShape
	{
        public DeploymentAnchor(ConnectorShape con, SymbolShape shape, int X, int Y, object parent) : base(con, shape, X, Y, parent)
        {
        }
	}
}
