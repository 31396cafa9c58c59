/*
 * Draws a generalization connector by rendering its line with an open arrow, the same call
 * AssociationConnectorDesigner uses for directed associations; line layout and everything else
 * come from ConnectorDesigner.
 */
using RenbeTra.ObjectModel.Base;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Utilities;
using System.Drawing;
using System.Drawing.Drawing2D;
using RenbeTra.Designer.Component.BaseDesigners;

namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ClassDiagram
{
    public class GeneralizationConnectorDesigner : ConnectorDesigner
    {
        public GeneralizationConnectorDesigner(Shape shape, object parent) :
            base(shape, parent)
        {
        }
        protected override void DrawConnector(Graphics g)
        {
            _Line.RenderOpenArrow(g);
        }
    }
}
