/*
 * Gives connectors a resizer whose members all do nothing: SetBounds ignores its rectangle,
 * HitTest is always false, nothing is drawn, the cursor stays default and no resize direction is
 * set.
 */
using System.Drawing;
using System.Windows.Forms;
using RenbeTra.Designer.Component.Events;

namespace RenbeTra.Designer.Component.Trackers.CustomTrackers
{
	/// <summary>
	/// Summary description for ConnectorResizer.
	/// </summary>
	public class ConnectorResizer : TrackerResizer
	{
		public ConnectorResizer(Rectangle bounds, Tracker tracker ) : base ( bounds, tracker )
		{
		}

		#region IResizeable members

		public override void SetBounds( Rectangle bounds )
		{
		}


		public override bool HitTest( Point pos )
		{
			// Because of this, Tracker.StartResize never begins a resize on a connector.
			return false;
		}

		#endregion

		#region IRenderer Members

		public override void Render(System.Drawing.Graphics g)
		{

		}
		#endregion

		#region ISelectable members
		public override Cursor CursorCheck( Point position )
		{
			return Cursors.Default;
		}

		#endregion

		#region MouseEventListener members
		public override void DetermineResizeDirection( Point pos )
		{

		}
		#endregion


	}
}
