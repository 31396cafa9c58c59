/*
 * Post-rendered highlight for one designer. It draws a dashed blue rounded rectangle around a
 * symbol or anchor, or a wide translucent red line over a connector. SetShapeDesigner records the
 * designer, and for symbols and anchors it caches their rectangle grown by two pixels on each
 * side. It asks for a repaint only when that rectangle moves. Connectors always trigger a repaint,
 * because their line is taken from the anchors at render time.
 */
using System.Drawing;
using RenbeTra.ObjectModel.Base;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Factories;
using RenbeTra.Designer.Component.Interfaces;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.Designer.Component.BaseDesigners;

namespace RenbeTra.Designer.Component.Designers
{
	public class HighlighterRenderer:IRenderer, IHostedComponent
	{
		#region IRenderer Attributes 
		private Rectangle _Rect;
		private ShapeDesigner _Designer;
		
		private IDesignerHost _Host;
		#endregion IRenderer Attributes 

		#region IRenderer Interface Implementation
		public void SetShapeDesigner(ShapeDesigner designer)
		{
			_Designer=designer;
			if(designer is SymbolDesigner)
			{
				SymbolDesigner shape=designer as SymbolDesigner;
				Rectangle current=shape.Bounds;
				// Bounds (10,10,50,30) becomes (8,8,54,34).
				current.Inflate(2,2);
				if(current!=_Rect)
				{
					_Rect=current;
					Invalidate(RenderingSurfaceEnum.PostRenderingSurface);
				}
			}
			else if(designer is AnchorDesigner)
			{
				AnchorDesigner connector=designer as AnchorDesigner;
				Rectangle current=connector.AnchorRect;
				current.Inflate(2,2);
				if(current!=_Rect)
				{
					_Rect=current;
					Invalidate(RenderingSurfaceEnum.PostRenderingSurface);
				}
			}
			else if(designer is ConnectorDesigner)
				Invalidate(RenderingSurfaceEnum.PostRenderingSurface);
		}

		public void Render(Graphics g)
		{
			// Designers other than connectors paint _Rect as last cached, since only symbols and
			// anchors update it.
			if(_Designer is ConnectorDesigner)
			{
				ConnectorDesigner connectorDesigner=_Designer as ConnectorDesigner;
				ConnectorShape connector= connectorDesigner.Shape as ConnectorShape;
				DrawLine line=new DrawLine(new Point(connector.StartAnchor.X,connector.StartAnchor.Y),new Point(connector.EndAnchor.X,connector.EndAnchor.Y),5,Color.FromArgb(50,Color.Red));
				line.RenderLine(g);
			}
			else
			{
				using ( Pen pen=new Pen(Color.Blue , 1 ) )
				{
					pen.DashStyle=System.Drawing.Drawing2D.DashStyle.Dash;
					DrawRoundRect r=new DrawRoundRect(_Rect, 5, pen);
					r.Render(g,null);
				}
			}
		}
		public void Invalidate(RenderingSurfaceEnum surface)
		{
			_Host.Invalidate(surface);
		}
		public IDesignerHost Host
		{
			get 
			{
				return _Host;
			}
			set
			{
				_Host=value;
			}
		}
		#endregion IRenderer Interface Implementation
	}
}
