/*
 * Lays out and handles the resize grips around a symbol. SetBounds treats its rectangle as the
 * symbol grown by GripSize on each side and carves that ring into eight square grips and four edge
 * bars. Rendering fills the grips and, when highlighted, dashes the bars. CursorCheck and
 * DetermineResizeDirection test the same regions in the same order, so the cursor shown matches
 * the direction a drag will use.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RenbeTra.Designer.Component.Interfaces;
using RenbeTra.ObjectModel.Base;


namespace RenbeTra.Designer.Component.Trackers.CustomTrackers
{
	/// <summary>
	/// Summary description for SymbolResizer.
	/// </summary>
	public partial class SymbolResizer : TrackerResizer
	{
		/// <summary>
		/// This is the extra region we will use to grasp the shape to
		/// resize.
		/// </summary>
		public static Size	GripSize = new Size( 5, 5 );
		protected Rectangle _TopLeftGrip;
		protected Rectangle _TopCenterGrip;
		protected Rectangle _TopRightGrip;
		protected Rectangle _BottomLeftGrip;
		protected Rectangle _BottomCenterGrip;
		protected Rectangle _BottomRightGrip;
		protected Rectangle _LeftCenterGrip;
		protected Rectangle _RightCenterGrip;
		protected Rectangle _Top;
		protected Rectangle _Left;
		protected Rectangle _Right;
		protected Rectangle _Bottom;
		/// <summary>
		/// _OuterRect is the full tracker rectangle and _InnerRect the symbol area inside the grip
		/// ring; HitTest uses the ring between them.
		/// </summary>
		protected Rectangle _OuterRect;
		protected Rectangle _InnerRect;
	
		/// <summary>
		/// SetBounds sets up the grip rectangles.
		/// </summary>
		public SymbolResizer( Rectangle bounds, Tracker tracker ) : base( bounds, tracker)
		{
			// The grips must exist before the first Render or CursorCheck, so the constructor lays
			// them out at once.
			SetBounds( bounds );
		}

		/// <summary>
		/// bounds is the shape grown by GripSize; that ring holds a grip at each corner and edge
		/// centre, and an edge bar along each side between the corner grips.
		/// </summary>
		public override void SetBounds( Rectangle bounds )
		{
			// Example with GripSize 5 and bounds (5,5,110,60): _InnerRect becomes (10,10,100,50),
			// centerX = 5 + (110-5)/2 = 57 and centerY = 5 + (60-5)/2 = 32.
			Bounds = _OuterRect = _InnerRect = bounds;
			_InnerRect.Inflate( -GripSize.Width, -GripSize.Height );
			int w = GripSize.Width, h = GripSize.Height;
			int centerX = bounds.Left + ( bounds.Width - w ) / 2;
			int centerY = bounds.Top + ( bounds.Height - h ) / 2;
			_TopLeftGrip = new Rectangle( bounds.Left, bounds.Top, w, h );
			_TopCenterGrip = new Rectangle( centerX, bounds.Top, w, h );
			// Right and bottom grips start at the inner edge, so in the example _TopRightGrip
			// spans x 110 to 115, ending on the outer edge.
			_TopRightGrip = new Rectangle( _InnerRect.Right, bounds.Top, w, h );
			_BottomLeftGrip = new Rectangle( bounds.Left, _InnerRect.Bottom, w, h );
			_BottomCenterGrip = new Rectangle( centerX, _InnerRect.Bottom, w, h );
			_BottomRightGrip = new Rectangle( _InnerRect.Right, _InnerRect.Bottom, w, h );
			_LeftCenterGrip = new Rectangle( bounds.Left, centerY, w, h );
			_RightCenterGrip = new Rectangle( _InnerRect.Right, centerY, w, h );
			// Edge bars run between the corner grips and cover the centre grips; in the example
			// _Top is (10,5,100,5) and contains _TopCenterGrip at x 57.
			_Top = new Rectangle( _InnerRect.Left, bounds.Top, _InnerRect.Width, h );
			_Bottom = new Rectangle( _InnerRect.Left, _InnerRect.Bottom, _InnerRect.Width, h );
			_Left = new Rectangle( bounds.Left, _InnerRect.Top, w, _InnerRect.Height );
			_Right = new Rectangle( _InnerRect.Right, _InnerRect.Top, w, _InnerRect.Height );
		}

		#region IRenderer members
		public override void Render(System.Drawing.Graphics g)
		{
			// Highlighted, set through Tracker.Highlighted, switches the fill colour and adds the
			// dashed bars.
			Brush brush = Highlighted ? Brushes.LightGray : Brushes.Silver;
			g.FillRectangle( brush, _TopLeftGrip );
			g.FillRectangle( brush, _TopCenterGrip );
			g.FillRectangle( brush, _TopRightGrip );
			g.FillRectangle( brush, _BottomLeftGrip );
			g.FillRectangle( brush, _BottomCenterGrip );
			g.FillRectangle( brush, _BottomRightGrip );
			g.FillRectangle( brush, _LeftCenterGrip );
			g.FillRectangle( brush, _RightCenterGrip );

			if ( Highlighted )
			{
				using ( Pen pen = new Pen ( Color.Gray ) )
				{
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
					g.DrawRectangle( pen, _Top );
					g.DrawRectangle( pen, _Left );
					g.DrawRectangle( pen, _Right );
					g.DrawRectangle( pen, _Bottom );
				}
			}
		}

		public override bool HitTest ( Point pos )
		{
			// True only inside the grip ring; points in the symbol area itself fall through to the
			// mover.
			if ( _OuterRect.Contains( pos ) && !_InnerRect.Contains( pos ) )
				return true;
			return false;
		}
		#endregion

		#region ISelectable members
		public override Cursor CursorCheck( Point pt )
		{
			// Edge bars are checked before corners; since the bars cover the centre grips, those
			// show the two-way edge cursors.
			if ( _Top.Contains( pt ) )
				return Cursors.SizeNS;
			
			if ( _Right.Contains( pt ) )
				return Cursors.SizeWE;

			if ( _Bottom.Contains( pt ) )
				return Cursors.SizeNS;

			if ( _Left.Contains( pt ) )
				return Cursors.SizeWE;

			if ( _TopLeftGrip.Contains( pt ) )
				return Cursors.SizeNWSE;

			if ( _BottomRightGrip.Contains( pt ) )
				return Cursors.SizeNWSE;

			if ( _BottomLeftGrip.Contains( pt ) )
				return Cursors.SizeNESW;

			if ( _TopRightGrip.Contains( pt ) )
				return Cursors.SizeNESW;

			return Cursors.Default;
		}

		#endregion

		#region MouseEventListener members
		/// <summary>
		/// Called by StartResize; the direction chosen here decides which edges UpdateResize moves.
		/// A point outside every grip and bar leaves None, so later mouse moves leave the rectangle
		/// unchanged.
		/// </summary>
		public override void DetermineResizeDirection( Point point )
		{
			if( _Top.Contains( point ) )
			{
				_Direction = ResizeDirection.Top;
			}
			else if( _Right.Contains( point ) )
			{
				_Direction = ResizeDirection.Right;
			}
			else if( _Bottom.Contains( point ) )
			{
				_Direction = ResizeDirection.Bottom;
			}
			else if( _Left.Contains( point ) )
			{
				_Direction = ResizeDirection.Left;
			}
			else if( _TopLeftGrip.Contains( point ) )
			{
				_Direction = ResizeDirection.TopLeft;
			}
			else if( _BottomRightGrip.Contains( point ) )
			{
				_Direction = ResizeDirection.RightBottom;
			}
			else if( _BottomLeftGrip.Contains( point ) )
			{
				_Direction = ResizeDirection.BottomLeft;
			}
			else if( _TopRightGrip.Contains( point ) )
			{
				_Direction = ResizeDirection.TopRight;
			}
			else
			{
				_Direction = ResizeDirection.None;
			}
			System.Diagnostics.Debug.WriteLine( _Direction );
		}
		#endregion
	}
}
