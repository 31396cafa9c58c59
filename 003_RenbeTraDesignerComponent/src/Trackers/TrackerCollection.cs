using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using RenbeTra.ObjectModel.Base;
using RenbeTra.Designer.Component.Interfaces;
using RenbeTra.Designer.Component.Factories;
using RenbeTra.Designer.Component.Designers;
using RenbeTra.Designer.Component.Events;

namespace RenbeTra.Designer.Component.Trackers
{
	/// <summary>
	/// The trackers of the selected shape designers; every add or remove repaints the tracker
	/// surface, so Host must be set before either is used. A press passed to MouseDown starts moving
	/// them, and the collection listens to the host until the release, which moves the shapes.
	/// </summary>
	public class TrackerCollection : SelectableCollectionBase, IHostedComponent, IListener
	{
		private IDesignerHost _Host;
		/// <summary>
		/// Trackers whose movers were started by the last press.
		/// </summary>
		private ArrayList _MovingTrackers = new ArrayList();

		public TrackerCollection(object parent) : base(true, parent)
		{
		}

		/// <summary>
		/// Null for a designer that gets no tracker (see TrackerFactory).
		/// </summary>
		public Tracker New(ShapeDesigner shapeDesigner)
		{
			return TrackerFactory.Create(shapeDesigner, _Host);
		}

		/// <summary>
		/// A null tracker is ignored and gives -1.
		/// </summary>
		public int Add(Tracker tracker)
		{
			if (tracker == null)
				return -1;
			int i = base.Add(tracker);
			_Host.Invalidate(RenderingSurfaceEnum.TrackerSurface);
			ShowProperties();
			return i;
		}

		public void Remove(Tracker tracker)
		{
			SelectedItems.Remove(tracker);
			base.Remove(tracker);
			_Host.Invalidate(RenderingSurfaceEnum.TrackerSurface);
			ShowProperties();
		}

		/// <summary>
		/// The trackers follow the selection, so every change hands the property bags of the
		/// selected designers to the host.
		/// </summary>
		private void ShowProperties()
		{
			ArrayList bags = new ArrayList();
			foreach (Tracker tracker in this)
				bags.Add(tracker.ShapeDesigner.PropertyBag);
			_Host.ShowProperty(bags);
		}

		public void RemoveFor(ShapeDesigner shapeDesigner)
		{
			RemoveTrackerOfShapeDesigner(shapeDesigner);
		}

		public void RemoveTrackerOfShapeDesigner(ShapeDesigner shapeDesigner)
		{
			foreach (Tracker tracker in new ArrayList(InnerList))
				if (tracker.ShapeDesigner == shapeDesigner)
					Remove(tracker);
		}

		/// <summary>
		/// Empties the selection: each designer is deselected, which removes its tracker through
		/// RemoveFor, so a later press on the same shape selects it again.
		/// </summary>
		public new void Clear()
		{
			foreach (Tracker tracker in new ArrayList(InnerList))
				tracker.ShapeDesigner.Selected = false;
			base.Clear();
		}

		public new Tracker Selected
		{
			get { return (Tracker) base.Selected; }
			set { base.Selected = value; }
		}

		public new Tracker this[int index]
		{
			get { return (Tracker) base[index]; }
			set { base[index] = value; }
		}

		#region IHostedComponent Members

		public IDesignerHost Host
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

		#region Hit Testing

		/// <summary>
		/// As ShapeDesignerCollection.HitTest: the last-added tracker hit is TopTracker, and
		/// IsOnSurface is true only when no tracker was hit.
		/// </summary>
		public HitTestResult HitTest(Point position)
		{
			ArrayList list = new ArrayList();
			foreach (Tracker tracker in this)
				if (tracker.HitTest(position))
					list.Add(tracker);

			list.Reverse();

			return new HitTestResult(
				0 == list.Count,
				null,
				null,
				list.Count > 0 ? (Tracker) list[0] : null,
				list,
				position
				);
		}

		#endregion // Hit Testing

		#region IListener Members

		/// <summary>
		/// Starts moving the trackers of the selected designers and listens to the host for the
		/// rest of the drag.
		/// </summary>
		public void MouseDown(MouseEvent e)
		{
			_MovingTrackers.Clear();
			foreach (Tracker tracker in this)
				if (tracker.ShapeDesigner.Selected)
				{
					tracker.Mover.Start(e.Position);
					_MovingTrackers.Add(tracker);
				}
			// Removed first so that a press whose release never came does not listen twice.
			_Host.Listeners.Remove(this);
			_Host.Listeners.Add(this);
		}

		public void MouseMove(MouseEvent e)
		{
			foreach (Tracker tracker in _MovingTrackers)
				tracker.Mover.Update(e.Position);
		}

		/// <summary>
		/// The release point counts as the last move; the shapes that moved get their new bounds
		/// inside one model update, so the move is undone as one change.
		/// </summary>
		public void MouseUp(MouseEvent e)
		{
			ArrayList moved = new ArrayList();
			foreach (Tracker tracker in _MovingTrackers)
			{
				tracker.Mover.Update(e.Position);
				if (tracker.Mover.Finish(e.Position))
					moved.Add(tracker);
			}
			_MovingTrackers.Clear();
			_Host.Listeners.Remove(this);

			if (moved.Count == 0)
				return;
			_Host.CurrentModel.BeginUpdate("Move");
			foreach (Tracker tracker in moved)
				tracker.SetBounds(tracker.Mover.MovedBounds);
			_Host.CurrentModel.EndUpdate();
		}

		/// <summary>
		/// Escape drops the move and leaves the shapes where they were.
		/// </summary>
		public void KeyUp(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				foreach (Tracker tracker in _MovingTrackers)
					tracker.Mover.Cancel();
				_MovingTrackers.Clear();
				_Host.Listeners.Remove(this);
			}
		}

		public void KeyPress(KeyPressEventArgs e)
		{
		}

		public void KeyDown(KeyEventArgs e)
		{
		}

		public void MouseHover(MouseEvent e)
		{
		}

		public void MouseClick(MouseEvent e)
		{
		}

		public void MouseDoubleClick(MouseEvent e)
		{
		}

		public void MouseDrag(MouseEvent e)
		{
		}

		public void MouseEnter(MouseEvent e)
		{
		}

		public void MouseLeave(MouseEvent e)
		{
		}

		#endregion
	}
}
