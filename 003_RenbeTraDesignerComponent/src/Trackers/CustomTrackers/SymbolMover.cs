/*
 * Moves a symbol: it hit-tests the whole tracker rectangle, grip ring included, shows the move
 * cursor there and, while dragging, draws a focus rectangle at the moved position.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RenbeTra.ObjectModel.Base;


namespace RenbeTra.Designer.Component.Trackers.CustomTrackers
{
	/// <summary>
	/// Summary description for SymbolMover.
	/// </summary>
	public class SymbolMover : TrackerMover
	{
		public SymbolMover( Rectangle bounds, Tracker tracker ) : base( bounds, tracker )
		{
		}

		#region IRenderer Members
		public override void Render(System.Drawing.Graphics g)
		{
			if ( IsMoving)
				ControlPaint.DrawFocusRectangle( g, MovedBounds );
		}

		public override bool HitTest( Point pos )
		{
			// The grip ring lies inside Bounds too, so trackers ask the resizer first for grips to
			// win.
			return Bounds.Contains( pos );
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
