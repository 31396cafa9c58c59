/*
 * Draws an activity-diagram connector by handing the inherited line object the graphics surface,
 * so it renders with a filled arrowhead; the constructor passes the shape and parent straight to
 * the base designer.
 */
using System.ComponentModel;
using System.Drawing; 
using RenbeTra.Designer.Component.BaseDesigners;
using RenbeTra.ObjectModel.Base;
using System.Windows.Forms;

namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ActivityDiagram
{ 
	public class ActivityConnectorDesigner : ConnectorDesigner
	{ 
		public ActivityConnectorDesigner(Shape shape,object parent):base(shape,parent)
		{
		
		}

        protected override void DrawConnector(Graphics g)
        {
            _Line.RenderFilledArrow(g);
        }

    } //end ActivityConnectorDesigner

} //end namespace ActivityDiagram
