/*
 * Tracks a symbol shape with a tracker rectangle equal to the symbol's bounds plus a GripSize
 * margin on every side. UpdateBounds derives that rectangle and passes it to the lazily built
 * mover and resizer. SetBounds does the inverse, stripping the margin before handing the rectangle
 * to the symbol designer.
 */
using System.Drawing;
using System.Windows.Forms;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.Designer.Component.Trackers.CustomTrackers
{
	// <summary>
	/// Summary description for SymbolTracker.
	/// </summary>
	public class SymbolTracker : Tracker
	{
		private SymbolMover _Mover;
		private SymbolResizer _Resizer;

		private BaseDesigners.SymbolDesigner _SymbolShape;
		public BaseDesigners.SymbolDesigner SymbolShape
		{
			get
			{
				return _SymbolShape;
			}
		}
		public override void SetBounds(Rectangle rect)
		{
			//Inflate the rectangle so that we have left some room 
			//to put the gripper bars
			Rectangle shapeRect = rect;
			// Example: tracker rect (5,5,110,60) with GripSize 5 gives shape rect (10,10,100,50).
			shapeRect.Inflate( -SymbolResizer.GripSize.Width, -SymbolResizer.GripSize.Height );
			SymbolShape.SetBounds( shapeRect );
			Invalidate( RenbeTra.Designer.Component.Interfaces.RenderingSurfaceEnum.TrackerSurface );
		}

		public SymbolTracker( Designers.ShapeDesigner designer, object parent ) : base( designer, parent )
		{
			_SymbolShape = ( BaseDesigners.SymbolDesigner ) designer;
			UpdateBounds();
		}

		public override void Render ( Graphics g )
		{
			Mover.Render( g );
			Resizer.Render( g );
		}
		#region ISelecteble Members

		public override bool HitTest(Point position)
		{
			if ( Resizer.HitTest( position ) )
				return true;

			if ( Mover.HitTest( position ) )
				return true;
			return false;
		}

		#endregion

		#region Tracker methods

		protected override void UpdateBounds()
		{
			//The tracker bounds = shape bounds + GripSize
			Bounds = SymbolShape.Bounds;
			// Bounds is a field, so Inflate changes it in place; shape (10,10,100,50) becomes
			// (5,5,110,60). This happens before Mover and Resizer are first read, since each is
			// created from the current Bounds.
			Bounds.Inflate( SymbolResizer.GripSize );
			Mover.SetBounds( Bounds );
			Resizer.SetBounds( Bounds );
		}
		#endregion

		#region ITrackable Members

		public override TrackerMover Mover
		{
			get
			{
				if ( _Mover == null )
					_Mover = new SymbolMover( Bounds, this );
				return _Mover;
			}

		}

		public override TrackerResizer Resizer
		{
			get
			{
				if ( _Resizer == null )
					_Resizer = new SymbolResizer( Bounds, this );
				return _Resizer;
			}
		}

		#endregion

		#region ISelectable Members

		public override Cursor CursorCheck(Point position)
		{
			Cursor cursor;

			// Grips take priority; the move cursor appears only where no grip or bar claims the
			// point.
			cursor = Resizer.CursorCheck( position );
			if ( Cursors.Default == cursor )
				return Mover.CursorCheck( position );
			return cursor;
		}

		#endregion
	}
}
