/*
 * Base class for the selection trackers drawn over a shape designer. It keeps the designer and the
 * designer host and owns a mover and a resizer supplied by subclasses. On every designer change it
 * recomputes its bounds through UpdateBounds and invalidates the tracker surface. Host must be set
 * before anything calls Invalidate, which goes straight to it.
 */
using System.Drawing;
using System.Windows.Forms;

using RenbeTra.ObjectModel.Base;

namespace RenbeTra.Designer.Component.Trackers
{
	/// <summary>
	/// Summary description for Tracker.
	/// </summary>
	public abstract class Tracker : RenbeTra.ObjectModel.Base.RectangleShape,
			Interfaces.IHostedComponent,
			Interfaces.IRenderer
	{
		#region Fields
		/// <summary>
		/// A public field, so subclasses can change it in place, as SymbolTracker does with
		/// Inflate.
		/// </summary>
		public Rectangle Bounds;
		private Designers.ShapeDesigner	_ShapeDesigner;
		private Interfaces.IDesignerHost _Host;
		#endregion

		public Designers.ShapeDesigner ShapeDesigner
		{
			get
			{
				return _ShapeDesigner;
			}
		}
		public abstract TrackerMover Mover
		{
			get; 
		}

		public abstract TrackerResizer Resizer
		{
			get;
		}

		#region IRenderer Members
		public virtual void Render(System.Drawing.Graphics g)
		{
			// Draws from the shape's own X, Y, Width and Height rather than from Bounds.
			Rectangle rect = new Rectangle( X, Y, Width, Height );
			ControlPaint.DrawContainerGrabHandle( g, rect );
		}

		#endregion
		public void Invalidate( Interfaces.RenderingSurfaceEnum surface )
		{
			_Host.Invalidate( surface );
		}

		public override string Name
		{
			get
			{
				return "Tracker";
			}
		}

		#region IHostedComponent Members

		public Interfaces.IDesignerHost Host
		{
			get
			{
				return _Host;
			}
			set
			{
				_Host = value;
				// Reading Mover and Resizer here creates them if needed, so both share the
				// tracker's host.
				Mover.Host = value;
				Resizer.Host = value;
			}
		}
		#endregion

		#region ISelecteble Members

		public bool Highlighted
		{
			set
			{
				Resizer.Highlighted = value;
			}
		}
		#endregion

		public Tracker( Designers.ShapeDesigner designer, object parent ):base( parent )
		{
			_ShapeDesigner = designer;
			_ShapeDesigner.OnChange += new ItemChangeHandler(_ShapeDesigner_OnChange);
		}

		public virtual bool StartResize( Point point )
		{
			// A resize starts only when the point lies on the resizer; otherwise nothing changes
			// and false is returned.
			if( Resizer.HitTest( point ) )
			{
				Resizer.StartResize( point );
				return true;
			}

			return false;
		}

		private void _ShapeDesigner_OnChange(ItemBase item, string changeType)
		{
			UpdateBounds();
			Invalidate( RenbeTra.Designer.Component.Interfaces.RenderingSurfaceEnum.TrackerSurface );
		}

		public abstract bool HitTest( Point position );
		protected abstract void UpdateBounds();
		public abstract Cursor CursorCheck( Point position );
		public abstract void SetBounds( Rectangle rect );
	}
}
