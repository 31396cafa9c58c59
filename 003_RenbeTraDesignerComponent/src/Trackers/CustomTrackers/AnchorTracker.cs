/*
 * Tracks an anchor on the design surface, with bounds equal to the designer's AnchorRect and no
 * grip margin. The mover and resizer are built lazily from that rectangle. Whenever this anchor's
 * designer reports a change, UpdateBounds copies AnchorRect into the tracker and both parts, and
 * the tracker surface is invalidated.
 */
using System.Drawing;
using System.Windows.Forms;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.Designer.Component.Trackers.CustomTrackers
{
	/// <summary>
	/// Summary description for AnchorTracker.
	/// </summary>
	public class AnchorTracker : Tracker
	{
		private AnchorResizer _Resizer;
		private AnchorMover _Mover;
		private BaseDesigners.AnchorDesigner _AnchorShape;
		public BaseDesigners.AnchorDesigner AnchorShape
		{
			get
			{
				return _AnchorShape;
			}
		}
		public override void SetBounds(System.Drawing.Rectangle rect)
		{
			// The rectangle goes to the designer unchanged, unlike SymbolTracker, which strips the
			// grip margin first.
			AnchorShape.SetBounds( rect );
			Invalidate( RenbeTra.Designer.Component.Interfaces.RenderingSurfaceEnum.TrackerSurface );
		}
		public override void Render ( Graphics g )
		{
			Mover.Render( g );
			Resizer.Render( g );
		}

		public AnchorTracker( Designers.ShapeDesigner designer, object parent ) : base( designer, parent )
		{
			_AnchorShape= ( BaseDesigners.AnchorDesigner ) designer;
			// This handler runs in addition to the base class's own OnChange subscription, which
			// refreshes on any change.
			_AnchorShape.OnChange += new ItemChangeHandler(_AnchorShape_OnChange);
			UpdateBounds();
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

		#region ITrackable Members

		public override TrackerMover Mover
		{
			get
			{
				if ( _Mover == null )
					_Mover = new AnchorMover( AnchorShape, this );
				return _Mover;
			}
		}

		public override TrackerResizer Resizer
		{
			get
			{
				if ( _Resizer == null )
					_Resizer = new AnchorResizer( AnchorShape.AnchorRect, this );
				return _Resizer;
			}
		}

		#endregion


		protected override void UpdateBounds()
		{
			Bounds = AnchorShape.AnchorRect;
			Mover.SetBounds( AnchorShape.AnchorRect );
			Resizer.SetBounds( AnchorShape.AnchorRect );
		}

		#region ISelectable Members

		public override Cursor CursorCheck(Point position)
		{
			return Mover.CursorCheck( position );
		}


		private void _AnchorShape_OnChange(ItemBase item, string change)
		{
			// Only changes reported for this anchor itself trigger the refresh here.
			if( item == _AnchorShape )
			{
				UpdateBounds();
				Invalidate( RenbeTra.Designer.Component.Interfaces.RenderingSurfaceEnum.TrackerSurface );
			}
		}
		#endregion
	}
}
