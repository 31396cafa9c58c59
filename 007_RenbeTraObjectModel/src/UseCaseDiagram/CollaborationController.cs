/*
 * Rules for collaboration diagrams: every shape and every connection is allowed.
 * IsSameConnectorExists returns true when any connector already joins the two symbols in either
 * direction, whatever its type; connectorType is not read.
 */
using System;
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.Exceptions;

namespace RenbeTra.ObjectModel.UseCaseDiagram
{
    public class CollaborationController : ControllerBase
    {
        public CollaborationController(CollaborationModel model) : base(model)
        {
        }

        public override bool IsAllowed(Shape shape)
        {
            return true;
        }

        public override bool IsConnectionAllowed(SymbolShape fromShape, SymbolShape toShape,System.Type connectorType)
        {
            return true;
        }

        public override bool IsSameConnectorExists(SymbolShape fromShape,SymbolShape toShape,System.Type connectorType)
        {
            foreach (Shape shape in _Model.ShapeList)
                if (shape is ConnectorShape)
                {
                    ConnectorShape conn=(ConnectorShape)shape;
                    // With a connector from A to B in the list, asking about B to A also returns
                    // true, unlike the deployment rule, which also matches direction and connector
                    // type.
                    if ((conn.StartAnchor.Shape==fromShape && conn.EndAnchor.Shape==toShape) || (conn.EndAnchor.Shape==fromShape && conn.StartAnchor.Shape==toShape))
                        return true;
                }
            
            return false;
        }
    }
}
