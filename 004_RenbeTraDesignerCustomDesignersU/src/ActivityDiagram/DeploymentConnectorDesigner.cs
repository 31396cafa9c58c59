/*
 * Supplies a connector designer that adds no behaviour of its own: the constructor passes the
 * shape and parent straight to ConnectorDesigner, so line layout and drawing all come from that
 * base.
 */
using RenbeTra.ObjectModel.Base;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Utilities;
using System.Drawing.Drawing2D;
using RenbeTra.Designer.Component.Attributes;
using RenbeTra.Designer.Component.BaseDesigners;

namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ActivityDiagram
{
    public class DeploymentConnectorDesigner : ConnectorDesigner
    {
        public DeploymentConnectorDesigner(Shape shape, object parent) :
            base(shape, parent)
        {
        }
    }
}
