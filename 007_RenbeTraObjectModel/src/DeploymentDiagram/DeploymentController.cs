using System;
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.Command.DiagramCommand;
using RenbeTra.ObjectModel.Exceptions;


namespace RenbeTra.ObjectModel.DeploymentDiagram
{
    /// <summary>
    /// Summary description for DeploymentController.
    /// </summary>
    public class DeploymentController : ControllerBase
    {
        public DeploymentController(Model model) : base(model)
        {
        }

        /// <summary>
        /// Every shape and every connection is allowed.
        /// </summary>
        public override bool IsAllowed(Shape shape)
        {
            return true;
        }

        public override bool IsConnectionAllowed(SymbolShape fromShape, SymbolShape toShape,System.Type connectorType)
        {
            return true;
        }

        /// <summary>
        /// True only when a connector of this type already runs from the one symbol to the other.
        /// </summary>
        public override bool IsSameConnectorExists(SymbolShape fromShape,SymbolShape toShape,System.Type connectorType)
        {
            foreach (Shape shape in _Model.ShapeList)
            {
                ConnectorShape conn = shape as ConnectorShape;
                if (conn != null && conn.GetType() == connectorType
                    && conn.StartAnchor.Shape == fromShape && conn.EndAnchor.Shape == toShape)
                    return true;
            }
            return false;
        }
    }
}
