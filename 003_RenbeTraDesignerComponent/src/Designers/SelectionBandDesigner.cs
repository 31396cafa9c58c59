/*
 * Rubber-band selection. A mouse down with the pointer tool or the right button starts a band,
 * mouse moves stretch it, and mouse up or Escape ends it. While the band is active, this object is
 * registered both as a listener and as a post-renderer. _IsDrawing guards the move and finish
 * paths, so events outside a band are ignored. Every time the rectangle changes, and once more at
 * the end, symbol designers are selected or deselected by whether their Bounds touch the band.
 */
using RenbeTra.Designer.Component.Interfaces;
using System.Drawing;
using RenbeTra.Designer.Component.BaseDesigners;
using RenbeTra.Designer.Component.Utilities;
using RenbeTra.Designer.Component.Controllers;
using RenbeTra.Designer.Component.Events;
using System.Windows.Forms;

namespace RenbeTra.Designer.Component.Designers
{
	public class SelectionBandDesigner:IRenderer,IListener,IHostedComponent
	{
		#region Attributes 
		#region Internal Attributes
		private Point _StartPos;
		private Point _LastPos;
		private Rectangle _Rectangle;
		#endregion Internal Attributes
		#region IRenderer Attributes
		private IDesignerHost _Host;
		#endregion IRenderer Attributes 
		#region Membervariables
		private bool _IsDrawing;
		#endregion Membervariables
		#endregion Attributes 
		#region Internal Methods
		private void UpdateRect()
		{
			// Selection follows the band live, since every rectangle change reselects.
			_Rectangle=CalculationUtility.CreateRectangle(_StartPos,_LastPos);
			UpdateSelection();
		}
		#endregion Internal Methods
		
		#region IRenderer Interface Implementation
		public void Render(Graphics g)
		{
			ControlPaint.DrawFocusRectangle(g,_Rectangle);
		}
		public void Invalidate(RenderingSurfaceEnum surface)
		{
			_Host.Invalidate(surface);
		}
		#endregion IRenderer Interface Implementation

		#region IListener Interface Implementation
		public void KeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Escape)
			{
				FinishDrawing();
				// Escape also clears every tracker on the host, which a plain mouse up leaves in
				// place.
				_Host.Trackers.Clear();
			}
		}
		public void MouseDown(MouseEvent e)
		{
			if(e.IsPointer || e.IsRightButtonPressed)
			{
				StartDrawing(e.Position);
				_Host.Listeners.Add(this);
			}
		}

		private void FinishDrawing()
		{
			// Only a band in progress is ended, so a mouse up or Escape without one changes
			// nothing.
			if(_IsDrawing)
			{
				EndDrawing();
				_Host.Listeners.Remove(this);
			}
		}

		public void MouseDoubleClick(MouseEvent e)
		{}
		public void KeyDown(System.Windows.Forms.KeyEventArgs e)
		{}

		public void KeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{}
		
		public void MouseUp(MouseEvent e)
		{
			FinishDrawing();
		}

		public void MouseHover(MouseEvent e)
		{}
		public void MouseClick(MouseEvent e)
		{}
		public void MouseDrag(MouseEvent e)
		{}
		public void MouseEnter(MouseEvent e)
		{}
		public void MouseLeave(MouseEvent e)
		{}
		public void MouseMove(MouseEvent e)
		{
			if(_IsDrawing)
				UpdateDrawing(e.Position);
		}
		#endregion IListener Interface Implementation

		#region IRenderer Properties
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
		#endregion IRenderer Properties

		#region Member Methods
		private void StartDrawing(Point position)
		{
			_StartPos=_LastPos=position;
			_IsDrawing=true;
			Invalidate(RenderingSurfaceEnum.PostRenderingSurface);
			
			_Host.PostRenderers.Add(this);
		}
		
		private void UpdateDrawing(Point position)
		{
			_LastPos=position;
			UpdateRect();
			Invalidate(RenderingSurfaceEnum.PostRenderingSurface);
		}

		private void EndDrawing()
		{
			_Host.PostRenderers.Remove(this);
			_IsDrawing=false;
			UpdateSelection();
			Invalidate(RenderingSurfaceEnum.PostRenderingSurface);
		}
		
		private void UpdateSelection()
		{
			//Funcion que selecciona todos los objetos dentro del rectangulo
			foreach(ShapeDesigner item in _Host.ShapeDesigners)
				if(item is SymbolDesigner)
				{
					SymbolDesigner fig=item as SymbolDesigner;
					if(fig.Bounds.IntersectsWith(_Rectangle))
						item.Selected =true;
					else
						item.Selected =false;
				}
		}
		#endregion Member Methods
	}
}
