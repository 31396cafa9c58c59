/*
 * Supplies a connector mover that draws nothing, never hit-tests and keeps the default cursor, so
 * connectors cannot be dragged through it.
 */
using System.Drawing;
using System.Windows.Forms;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.Designer.Component.Trackers.CustomTrackers
{
	/// <summary>
	/// Summary description for ConnectorMover.
	/// </summary>
	public class ConnectorMover : TrackerMover
	{
		private BaseDesigners.ConnectorDesigner _Designer;

		/// <summary>
		/// The starting bounds come from the designer's ConnectorArea.
		/// </summary>
		public ConnectorMover( BaseDesigners.ConnectorDesigner designer, Tracker tracker ) : base( designer.ConnectorArea, tracker )
		{
			_Designer = designer;
		}
		#region IMoveable Members

		#endregion
		#region IRenderer Members
		public override void Render(System.Drawing.Graphics g)
		{
		}
		public override bool HitTest( Point pos )
		{
			// ConnectorTracker therefore relies on the designer's own hit test.
			return false;
		}
		#endregion

		#region ISelectable Members
		public override Cursor CursorCheck( Point position )
		{
			return Cursors.Default;
		}
		#endregion
	}
}
