/*
 * Draws a note link as a straight dashed black line between the connector's start and end anchors.
 * Render is overridden whole without calling base.Render, so this line is all that is drawn; the
 * pen is disposed after each draw.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using RenbeTra.ObjectModel.Base;
using RenbeTra.Designer.Component.BaseDesigners;

namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.Notes
{
    public class NoteConnectorDesigner : ConnectorDesigner
    {
        public NoteConnectorDesigner(Shape shape, object parent) :
            base(shape, parent)
        {
        }

        public override void Render(Graphics g)
        {
            using (Pen dashPen = new Pen(Color.Black))
            {
                dashPen.DashStyle = DashStyle.Dash;
                dashPen.DashOffset = 5f;
                g.DrawLine(dashPen, Connector.StartAnchor.X, Connector.StartAnchor.Y,
                           Connector.EndAnchor.X, Connector.EndAnchor.Y);
            }
        }
    }
}
