/*
 * Connector for deployment diagrams: it reports "Deployment Connector" as its name, returns
 * NodeSymbol from AutoCreateShape whatever the source shape, and asks for DeploymentAnchor ends
 * through GetAnchorType.
 */
using System;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.DeploymentDiagram
{
	/// <summary>
	/// Summary description for DeploymentConnector.
	/// </summary>
	public class DeploymentConnector : ConnectorShape
	{
        public DeploymentConnector(object parent) : base(parent)
        {
        }

        public override Type AutoCreateShape(Shape from)
        {
            return typeof (NodeSymbol);
        }

        public override string Name
        {
            get { return "Deployment Connector"; }
        }

        public override Type GetAnchorType()
        {
            return typeof (DeploymentAnchor);
        }

    
    }
}
