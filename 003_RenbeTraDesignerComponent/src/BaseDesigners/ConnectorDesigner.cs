/*
 * Designer for a connector shape that caches a DrawLine between the start and end anchors, and
 * uses it for hit testing and painting. The title is drawn below the line's midpoint. The cached
 * line is built in the constructor and rebuilt in ShapeChanged. ShapeChanged also sets
 * ConnectorArea to the rectangle spanning the two line ends before passing the change on.
 */
using RenbeTra.ObjectModel.Base;
using System.Drawing;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.Designer.Component.Controllers;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Editors;

namespace RenbeTra.Designer.Component.BaseDesigners
{
using RenbeTra.Designer.Component.Attributes;
	[NewDrawing(typeof(NewConnectorDrawing))]
	public class ConnectorDesigner: ShapeDesigner
	{
		#region Attributes
		public Rectangle ConnectorArea;
		private ConnectorShape _Connector;
		protected DrawLine _Line;
		#endregion Attributes

		#region Properties
		public ConnectorShape Connector { get {return _Connector;}}
		#endregion Properties
		
		#region Constructor
		public ConnectorDesigner(Shape shape, object parent):base(shape,parent)
		{
			// Any shape that is not a ConnectorShape throws InvalidCastException here.
			_Connector=(ConnectorShape)shape;
			UpdateLine();
		}
		#endregion Constructor
		
		protected virtual void UpdateLine()
		{
			_Line=new DrawLine(new Point(Connector.StartAnchor.X,Connector.StartAnchor.Y),
							   new Point(Connector.EndAnchor.X	,Connector.EndAnchor.Y),2,Color.DimGray);
		}

		
		#region Hit Test
		public override bool HitTest(Point position)
		{
			// A connector missing either anchor can't be hit.
			if(_Connector.StartAnchor==null || _Connector.EndAnchor==null)
				return false;

			return _Line.IsInLine(position, 5);
		}
		#endregion Hit Test
		
		#region Drawing methods
		public override void Render(Graphics g)
		{
			DrawConnector(g);
			DrawTitle(g,_Connector.Title, 20);
		}
		protected virtual void DrawConnector(Graphics g)
		{
			_Line.RenderLine(g);
		}
		protected virtual void DrawTitle(Graphics g, string title, int yIndent)
		{
			// Example: anchors at (0,0) and (100,40) with the yIndent of 20 that Render passes
			// centre the text on (50,40).
			int xMiddle = ((Connector.StartAnchor.X + Connector.EndAnchor.X)/2);
			int yMiddle = ((Connector.StartAnchor.Y + Connector.EndAnchor.Y)/2) + yIndent;
			GraphicsUtility.DrawBothCenteredText(g, xMiddle, yMiddle, title, GraphicsUtility.DefaultFont);
		}
		#endregion Drawing methods

		protected override void ShapeChanged(string changeType)
		{
			UpdateLine();
			ConnectorArea=CalculationUtility.CreateRectangle(_Line.StartPoint, _Line.EndPoint);
			NotifyChange(changeType);
		}

		public override IShapeEditor CreateEditor()
		{
			 return new EditorBase();
		}

	}
}
