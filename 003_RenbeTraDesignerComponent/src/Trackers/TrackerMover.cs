/*
 * Base for the part of a tracker that drags a shape. Start records the press point and joins the
 * host's post-renderers. Update turns into a move once the pointer travels more than 3 pixels on
 * either axis, then offsets MovedBounds. Finish or Cancel leave the post-renderer list. Bounds is
 * the resting rectangle and MovedBounds the preview that subclasses draw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenbeTra.Designer.Component.Trackers
{
	/// <summary>
	/// Summary description for TrackerMover.
	/// </summary>
	public abstract class TrackerMover : Interfaces.IDesignProvider,
			Interfaces.IRenderer,
			Interfaces.IHostedComponent
	{
		#region Fields
		protected Point _StartPoint;
		protected Point _EndPoint;
		public Rectangle Bounds;
		public Rectangle MovedBounds;
		protected Tracker _Tracker;
		private Interfaces.IDesignerHost _Host;

		public bool IsMoving = false;
		#endregion

		public TrackerMover( Rectangle bounds, Tracker tracker )
		{
			_Tracker = tracker;
			MovedBounds = Bounds = bounds;
		}

		public abstract void Render( Graphics g );
		public abstract bool HitTest( Point pos );
		public abstract Cursor CursorCheck( Point position );

		#region IMoveable Members

		public virtual void Start( Point position )
		{
			// A second Start during a move is ignored, keeping the original start point.
			if ( !IsMoving )
			{
				_StartPoint = position;
				_Host.PostRenderers.Add( this );
			}
		}

		public virtual void Update( Point position )
		{
			if( IsMoving )
			{
				_EndPoint = position;
				// MovedBounds is rebuilt from Bounds each time, so the offset is the total travel
				// from the start point, not an increment.
				MovedBounds = Bounds;
				MovedBounds.Offset( _EndPoint.X - _StartPoint.X, _EndPoint.Y - _StartPoint.Y );

				Invalidate( Interfaces.RenderingSurfaceEnum.PostRenderingSurface );
			}
			else
			{
				int KFriction;

				KFriction = Math.Abs( position.X - _StartPoint.X );
				int kFriction2 = Math.Abs( position.Y - _StartPoint.Y );

				// Example: start (100,100), pointer (102,105): dy is 5, above 3, so moving begins
				// and the recursive call sets MovedBounds to Bounds offset by (2,5).
				if( KFriction > 3 || kFriction2 > 3 )
				{
					IsMoving = true;
					Update( position );
				}
			}
		}

		/// <summary>
		/// Returns true only when a move was under way; a click without drag returns false. Either
		/// way the mover leaves the post-renderer list that Start put it in.
		/// </summary>
		public virtual bool Finish( Point position )
		{
			if ( IsMoving )
			{
				IsMoving = false;
				_EndPoint = position;

				_Host.PostRenderers.Remove( this );

				Invalidate( Interfaces.RenderingSurfaceEnum.PostRenderingSurface );
				return true;
			}

			_Host.PostRenderers.Remove( this );
			return false;
		}

		public virtual void Cancel()
		{
			if( IsMoving )
			{
				IsMoving = false;
				_Host.PostRenderers.Remove( this );
				Invalidate( Interfaces.RenderingSurfaceEnum.PostRenderingSurface );
			}
		}
		#endregion
		public void Invalidate( Interfaces.RenderingSurfaceEnum surface )
		{
			_Host.Invalidate( surface );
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
			}
		}
		#endregion

		public virtual void SetBounds( Rectangle rect )
		{
			Bounds = MovedBounds = rect;
		}
	}
}
