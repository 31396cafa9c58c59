/*
 * Draws and hit-tests an anchor's drag handle: while a move is under way it draws a focus
 * rectangle at the dragged position and a line to the point of AnchorShape.Other; otherwise it
 * draws a focus frame around the anchor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.Designer.Component.Trackers.CustomTrackers
{
	/// <summary>
	/// Summary description for AnchorMover.
	/// </summary>
	public class AnchorMover : TrackerMover
	{
		private BaseDesigners.AnchorDesigner _Designer;

		public AnchorMover( BaseDesigners.AnchorDesigner designer, Tracker tracker ) : base( designer.AnchorRect, tracker )
		{
			_Designer = designer;
		}
		#region IRenderer Members

		public override void Render(System.Drawing.Graphics g)
		{
			if( IsMoving )
			{
				ControlPaint.DrawFocusRectangle( g, MovedBounds );
				// Centre of the dragged box, e.g. MovedBounds (10,20,8,8) gives (14,24).
				Point start = new Point( ( MovedBounds.Left + MovedBounds.Right ) / 2, ( MovedBounds.Top + MovedBounds.Bottom ) / 2 );
				Point end =  new Point( ( ( Shape )_Designer.AnchorShape.Other ).X, ( ( Shape )_Designer.AnchorShape.Other ).Y );
				g.DrawLine( Pens.DimGray, start, end );
			}
			else
			{
				Rectangle rect = Bounds;
				rect.Inflate( 3, 3 );
				// Example: Bounds (10,20,8,8) becomes (7,17,14,14) after Inflate and (8,18,14,14)
				// after Offset.
				rect.Offset( 1, 1 );
				ControlPaint.DrawFocusRectangle( g, rect );
			}
		}
		public override bool HitTest( Point pos )
		{
			// Tests the designer's current AnchorRect, not the stored Bounds.
			return _Designer.AnchorRect.Contains( pos );
		}
		#endregion

		#region IMoveable Members
		public override Cursor CursorCheck( Point position )
		{
			if ( HitTest( position ) )
				return Cursors.SizeAll;
			else
				return Cursors.Default;
		}

		#endregion

	}
}
