/*
 * Base for the part of a tracker that resizes its shape. StartResize picks the direction, saves
 * the tracker bounds and registers the resizer as a host listener, so mouse moves and the mouse-up
 * reach it. Each move grows or shrinks the tracker through SetBounds. The mouse-up wraps the final
 * change in a model update before unregistering.
 */
using System.Drawing;
using System.Windows.Forms;
using RenbeTra.ObjectModel;
using RenbeTra.Designer.Component.Events;

namespace RenbeTra.Designer.Component.Trackers
{
	/// <summary>
	/// Summary description for TrackerResizer.
	/// </summary>
	public abstract class TrackerResizer : Interfaces.IListener,
			Interfaces.IRenderer,
			Interfaces.IHostedComponent
	{
		#region Fields
		/// <summary>
		/// _ResizeStart is the press point and _ResizeEnd the last point already applied, which
		/// UpdateResize measures each step from.
		/// </summary>
		protected Point _ResizeStart;
		protected Point _ResizeEnd;
		protected Rectangle _BeforeResizeTrackerBound;
		protected Tracker _Tracker;

		public enum ResizeDirection
		{
			None,
			TopLeft,
			Top,
			TopRight,
			Right,
			RightBottom,
			Bottom,
			BottomLeft,
			Left
		}
		protected ResizeDirection _Direction = ResizeDirection.None;

		//Bounds of the tracker
		public Rectangle Bounds;
		private Interfaces.IDesignerHost _Host;

		public bool Highlighted = false;
		#endregion

		public TrackerResizer( Rectangle bounds,  Tracker tracker)
		{
			Bounds = bounds;
			_Tracker = tracker;
		}

		public abstract void SetBounds( Rectangle bounds );
		public abstract void Render( Graphics g );
		public abstract bool HitTest( Point pos );
		public abstract Cursor CursorCheck( Point position );
		public abstract void DetermineResizeDirection( Point pos );

		#region ISelecteble Members
		public virtual void KeyPress( KeyPressEventArgs e )
		{
		}

		public virtual void KeyUp( KeyEventArgs e )
		{
		}

		public virtual void KeyDown( KeyEventArgs e )
		{
		}

		public virtual void MouseDown( MouseEvent e )
		{
		}

		public virtual void MouseUp( MouseEvent e )
		{
			FinishResize( e.Position );
		}

		public virtual void MouseHover( MouseEvent e )
		{
		}

		public virtual void MouseClick( MouseEvent e )
		{
		}

		public virtual void MouseDrag( MouseEvent e )
		{
		}

		public virtual void MouseEnter( MouseEvent e )
		{
		}

		public virtual void MouseLeave( MouseEvent e )
		{
		}

		public virtual void MouseMove( MouseEvent e )
		{
			UpdateResize( e.Position );
		}

		public virtual void MouseDoubleClick( MouseEvent e )
		{
		}

		#endregion
		public void Invalidate( Interfaces.RenderingSurfaceEnum surface )
		{
			_Host.Invalidate( surface );
		}

		#region IHostedComponent Members
		public Interfaces.IDesignerHost	Host
		{
			get
			{
				return _Host;
			}
			set
			{
				_Host = value;
			}
		}

		#endregion

		#region IResizeable
		public virtual void StartResize( Point pos )
		{
			DetermineResizeDirection( pos );
			_ResizeStart = _ResizeEnd = pos;
			// Kept for CancelResize, which restores it.
			_BeforeResizeTrackerBound = _Tracker.Bounds;
			_Host.Listeners.Add( this );
		}

		protected virtual void UpdateResize( Point pos )
		{
			// Deltas are taken from the last applied point and added to the tracker's current
			// Bounds, so each call moves the rectangle by one step rather than by the whole drag.
			int dx = pos.X - _ResizeEnd.X;
			int dy = pos.Y - _ResizeEnd.Y;
			Rectangle rect = _Tracker.Bounds;
	
			switch ( _Direction )
			{
				case ResizeDirection.TopLeft:
				case ResizeDirection.BottomLeft:
				case ResizeDirection.Left:
					// Left-side directions move X and shrink Width by the same amount, keeping the
					// right edge fixed: Bounds (5,5,110,60) with dx 10 becomes (15,5,100,60). No
					// minimum is applied, so a large dx can make Width negative.
					rect.X += dx;
					rect.Width -= dx;
					break;
				case ResizeDirection.TopRight:
				case ResizeDirection.Right:
				case ResizeDirection.RightBottom:
					rect.Width += dx;
					break;
			}

			switch ( _Direction )
			{ 
				case ResizeDirection.TopLeft:
				case ResizeDirection.Top:
				case ResizeDirection.TopRight:
					rect.Y += dy;
					rect.Height -= dy;
					break;
				case ResizeDirection.RightBottom:
 				case ResizeDirection.Bottom:
				case ResizeDirection.BottomLeft:
					rect.Height += dy;
					break;
			}
			_ResizeEnd = pos;
			_Tracker.SetBounds( rect );
		}


		protected virtual void FinishResize( Point pos )
		{
			// Moving back to the press point undoes the drag so far, because the steps add up. The
			// resize is then redone from the press point to the release point between BeginUpdate
			// and EndUpdate on the current model, labelled with the shape's name.
			UpdateResize( _ResizeStart );
			( ( RenbeTra.ObjectModel.Base.ItemBase )_Host.CurrentModel ).BeginUpdate("Resize " + _Tracker.ShapeDesigner.Shape.Name );
			UpdateResize( pos );
			_Host.Listeners.Remove( this );
			( ( RenbeTra.ObjectModel.Base.ItemBase )_Host.CurrentModel ).EndUpdate();
		}

		protected virtual void CancelResize( Point pos )
		{
			_ResizeEnd = pos;
			_Host.Listeners.Remove( this );
			_Tracker.SetBounds( _BeforeResizeTrackerBound );
		}

		#endregion

	}
}
