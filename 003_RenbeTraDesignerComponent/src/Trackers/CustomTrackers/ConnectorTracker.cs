/*
 * Tracks a connector whose mover and resizer do nothing, so selection rests on the connector
 * designer's own hit test. SetBounds and UpdateBounds are empty, leaving the tracker's Bounds
 * untouched.
 */
using System.Drawing;
using System.Windows.Forms;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.Designer.Component.Trackers.CustomTrackers
{
	/// <summary>
	/// Summary description for ConnectorTracker.
	/// </summary>
	public class ConnectorTracker : Tracker
	{
		private ConnectorMover _Mover;
		private ConnectorResizer _Resizer;

		private BaseDesigners.ConnectorDesigner _ConnectorShape;
		public BaseDesigners.ConnectorDesigner	ConnectorShape
		{
			get
			{
				return _ConnectorShape;
			}
		}
		public override void SetBounds(Rectangle rect)
		{
		}

		#region ISelectable Members

		public ConnectorTracker(Designers.ShapeDesigner designer, object parent) : base( designer, parent )
		{
			// Unlike the anchor and symbol trackers, no bounds are computed at construction.
			_ConnectorShape = ( BaseDesigners.ConnectorDesigner ) designer;
		}

		public override void Render(Graphics g)
		{
			Mover.Render( g );
			Resizer.Render( g );
		}

		public override bool HitTest(Point position)
		{
			if( Resizer.HitTest( position ) )
				return true;

			if ( Mover.HitTest( position ) )
				return true;

			// The designer is asked only once both ends are attached; a connector missing either
			// anchor is never hit here.
			if( ( _ConnectorShape.Connector.StartAnchor != null ) && ( _ConnectorShape.Connector.EndAnchor != null ) )
				return ConnectorShape.HitTest( position );

			return false;
		}

		#endregion

		protected override void UpdateBounds()
		{
		}

		#region ITrackable Members

		public override TrackerMover Mover
		{
			get
			{
				if ( _Mover == null )
					_Mover = new ConnectorMover( _ConnectorShape, this );
				return _Mover;
			}

		}

		public override TrackerResizer Resizer
		{
			get
			{
				if ( _Resizer == null )
					_Resizer = new ConnectorResizer( _ConnectorShape.ConnectorArea, this );
				return _Resizer;
			}
		}

		#endregion

		#region ISelectable Members

		public override Cursor CursorCheck(Point position)
		{
			Cursor cursor;

			// The resizer is asked first and the mover only when it gives the default cursor; for
			// connectors both give Cursors.Default.
			cursor = Resizer.CursorCheck( position );
			if ( Cursors.Default == cursor )
				return Mover.CursorCheck( position );
			return cursor;
		}

		#endregion
	}
}
