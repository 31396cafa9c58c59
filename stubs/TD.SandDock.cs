// Stand-in for the TD.SandDock library (docking windows and document tabs): dock containers at the
// sides of a form hold tool windows (DockControl) grouped as tabs and split by layout systems, and a
// document container shows documents as tabs. Built over plain Windows Forms panels, labels and splitters.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandDock.Rendering
{
	/// <summary>Border drawn around a DockControl's content.</summary>
	public enum BorderStyle
	{
		None,
		Box3D
	}
}

namespace TD.SandDock
{
	/// <summary>Side of the owner on which DockControl.Open places a dock.</summary>
	public enum DockLocation
	{
		Left,
		Right,
		Top,
		Bottom
	}

	/// <summary>
	/// Knows the dock containers and the dock controls of one form.
	/// </summary>
	public class SandDockManager : Component
	{
		private readonly List<DockControl> docks = new List<DockControl>();
		private readonly List<DockContainer> containers = new List<DockContainer>();

		public Form OwnerForm { get; set; }

		/// <summary>All docks of this manager, open or closed; closed documents are dropped.</summary>
		public DockControl[] GetDockControls()
		{
			return docks.ToArray();
		}

		internal void Register(DockControl dock)
		{
			if (!docks.Contains(dock))
			{
				docks.Add(dock);
			}
		}

		internal void Unregister(DockControl dock)
		{
			docks.Remove(dock);
		}

		internal void Register(DockContainer container)
		{
			if (!containers.Contains(container))
			{
				containers.Add(container);
			}
		}

		internal void Unregister(DockContainer container)
		{
			containers.Remove(container);
		}

		/// <summary>
		/// The container docked on that side; a new one is made beside the other containers when there is none.
		/// </summary>
		internal DockContainer ContainerAt(DockStyle side)
		{
			Control host = OwnerForm;
			foreach (DockContainer container in containers)
			{
				if (container.IsDisposed || container is DocumentContainer)
				{
					continue;
				}
				if (container.Dock == side)
				{
					return container;
				}
				if (container.Parent != null)
				{
					host = container.Parent;
				}
			}

			DockContainer created = new DockContainer();
			created.Dock = side;
			created.Size = new Size(200, 200);
			bool column = side == DockStyle.Left || side == DockStyle.Right;
			created.LayoutSystem = new SplitLayoutSystem(200, 200, column ? Orientation.Horizontal : Orientation.Vertical, new LayoutSystemBase[0]);
			created.Manager = this;
			if (host != null)
			{
				host.Controls.Add(created);
			}
			return created;
		}
	}

	/// <summary>
	/// A dockable window: shows its content under its Text, in a dock container or as a document tab.
	/// </summary>
	public class DockControl : ScrollableControl
	{
		private SandDockManager manager;
		private Rendering.BorderStyle borderStyle;
		private bool closable = true;
		private DockStyle lastSide = DockStyle.Right;

		public event CancelEventHandler Closing;
		public event EventHandler Closed;

		public DockControl()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public DockControl(Control content, string text) : this()
		{
			Text = text;
			content.Dock = DockStyle.Fill;
			Controls.Add(content);
		}

		public Guid Guid { get; set; }

		public Rendering.BorderStyle BorderStyle
		{
			get { return borderStyle; }
			set
			{
				borderStyle = value;
				Padding = value == Rendering.BorderStyle.Box3D ? new Padding(1) : Padding.Empty;
				Invalidate();
			}
		}

		/// <summary>Whether the user may close it from its caption or tab.</summary>
		public bool Closable
		{
			get { return closable; }
			set
			{
				closable = value;
				TabGroup group = Group;
				if (group != null)
				{
					group.Refresh();
				}
			}
		}

		public SandDockManager Manager
		{
			get { return manager; }
			set
			{
				if (manager != null)
				{
					manager.Unregister(this);
				}
				manager = value;
				if (manager != null)
				{
					manager.Register(this);
				}
			}
		}

		internal TabGroup Group
		{
			get
			{
				ITabHost host = Parent as ITabHost;
				return host != null ? host.Group : null;
			}
		}

		/// <summary>Brings the dock to the front of its group, shows its container and moves the focus into it.</summary>
		public void Activate()
		{
			TabGroup group = Group;
			if (group == null)
			{
				if (Parent == null && manager != null)
				{
					Open(ToLocation(lastSide));
				}
				return;
			}
			// The container is shown before the dock, so the dock is laid out before it takes the focus.
			DockContainer container = FindDockContainer();
			if (container != null)
			{
				container.Visible = true;
			}
			group.Select(this);
			if (!ContainsFocus && !SelectNextControl(null, true, true, true, false))
			{
				Focus();
			}
		}

		/// <summary>Raises Closing; unless cancelled, takes the dock out of its place and raises Closed.</summary>
		public void Close()
		{
			CancelEventArgs e = new CancelEventArgs();
			OnClosing(e);
			if (e.Cancel)
			{
				return;
			}

			DockContainer container = FindDockContainer();
			if (container != null && container.Dock != DockStyle.Fill)
			{
				lastSide = container.Dock;
			}
			bool document = container is DocumentContainer;
			Detach();
			if (document)
			{
				Manager = null;
			}
			OnClosed(EventArgs.Empty);
		}

		/// <summary>Shows the dock in the manager's container on that side, as a group of its own.</summary>
		public void Open(DockLocation location)
		{
			DockStyle side = ToSide(location);
			DockContainer current = FindDockContainer();
			if (current == null || current.Dock != side)
			{
				if (manager == null)
				{
					throw new InvalidOperationException("A DockControl needs a Manager to be opened.");
				}
				Detach();
				manager.ContainerAt(side).AddGroup(this);
			}
			Activate();
		}

		protected virtual void OnClosing(CancelEventArgs e)
		{
			if (Closing != null)
			{
				Closing(this, e);
			}
		}

		protected virtual void OnClosed(EventArgs e)
		{
			if (Closed != null)
			{
				Closed(this, e);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (borderStyle == Rendering.BorderStyle.Box3D)
			{
				ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.SunkenOuter);
			}
		}

		private void Detach()
		{
			if (Parent != null)
			{
				// Hidden first: Mono raises VisibleChanged with Visible true when a shown control loses its parent.
				Visible = false;
				Parent.Controls.Remove(this);
			}
		}

		private DockContainer FindDockContainer()
		{
			Control c = Parent;
			while (c != null && !(c is DockContainer))
			{
				c = c.Parent;
			}
			return (DockContainer)c;
		}

		private static DockStyle ToSide(DockLocation location)
		{
			switch (location)
			{
				case DockLocation.Left: return DockStyle.Left;
				case DockLocation.Top: return DockStyle.Top;
				case DockLocation.Bottom: return DockStyle.Bottom;
				default: return DockStyle.Right;
			}
		}

		private static DockLocation ToLocation(DockStyle side)
		{
			switch (side)
			{
				case DockStyle.Left: return DockLocation.Left;
				case DockStyle.Top: return DockLocation.Top;
				case DockStyle.Bottom: return DockLocation.Bottom;
				default: return DockLocation.Right;
			}
		}
	}

	/// <summary>
	/// A strip of docks along one side of its parent (set Dock), laid out by its LayoutSystem.
	/// Hides itself when its last dock closes.
	/// </summary>
	public class DockContainer : Control
	{
		private SandDockManager manager;
		private LayoutSystemBase layoutSystem;

		public Guid Guid { get; set; }

		public SandDockManager Manager
		{
			get { return manager; }
			set
			{
				if (manager != null)
				{
					manager.Unregister(this);
				}
				manager = value;
				if (manager != null)
				{
					manager.Register(this);
					AdoptDocks();
				}
			}
		}

		public LayoutSystemBase LayoutSystem
		{
			get { return layoutSystem; }
			set
			{
				if (layoutSystem != null && layoutSystem.Parent == this)
				{
					Controls.Remove(layoutSystem);
				}
				layoutSystem = value;
				if (value != null)
				{
					AttachLayout(value);
					AdoptDocks();
				}
			}
		}

		internal virtual void AttachLayout(LayoutSystemBase layout)
		{
			layout.Dock = DockStyle.Fill;
			Controls.Add(layout);
			layout.BringToFront();
		}

		internal virtual void CollectDocks(List<DockControl> list)
		{
			if (layoutSystem != null)
			{
				layoutSystem.CollectDocks(list);
			}
		}

		/// <summary>Adds a dock as a new group at the end of the layout.</summary>
		internal void AddGroup(DockControl dock)
		{
			SplitLayoutSystem root = layoutSystem as SplitLayoutSystem;
			if (root == null)
			{
				bool column = Dock == DockStyle.Left || Dock == DockStyle.Right;
				root = new SplitLayoutSystem(Width, Height, column ? Orientation.Horizontal : Orientation.Vertical, new LayoutSystemBase[0]);
				LayoutSystem = root;
			}
			ControlLayoutSystem group = new ControlLayoutSystem(Width, Height / 2, new DockControl[] { dock }, dock);
			root.AddPart(group);
			if (manager != null)
			{
				dock.Manager = manager;
			}
			group.NotifyChanged();
		}

		/// <summary>Called when docks were opened or closed inside the layout.</summary>
		internal virtual void ContentChanged()
		{
			Visible = layoutSystem != null && layoutSystem.HasDocks;
		}

		private void AdoptDocks()
		{
			if (manager == null)
			{
				return;
			}
			List<DockControl> list = new List<DockControl>();
			CollectDocks(list);
			foreach (DockControl dock in list)
			{
				dock.Manager = manager;
			}
		}
	}

	/// <summary>
	/// The document area: each document is a direct child DockControl shown as a tab; only the
	/// front one is visible.
	/// </summary>
	public class DocumentContainer : DockContainer, ITabHost
	{
		private readonly TabGroup group;

		public DocumentContainer()
		{
			Dock = DockStyle.Fill;
			BackColor = SystemColors.AppWorkspace;
			group = new TabGroup(this, true);
		}

		TabGroup ITabHost.Group
		{
			get { return group; }
		}

		/// <summary>Adds a document tab and brings it to the front.</summary>
		public void AddDocument(DockControl dock)
		{
			if (Manager != null)
			{
				dock.Manager = Manager;
			}
			group.Add(dock);
			dock.Activate();
		}

		internal override void AttachLayout(LayoutSystemBase layout)
		{
			// Documents are always tabs; the layout is kept only as given.
		}

		internal override void CollectDocks(List<DockControl> list)
		{
			list.AddRange(group.Docks);
		}

		internal override void ContentChanged()
		{
		}
	}

	/// <summary>A part of a dock container's layout.</summary>
	public abstract class LayoutSystemBase : Panel
	{
		internal SplitLayoutSystem Owner;

		internal abstract bool HasDocks { get; }

		internal abstract void CollectDocks(List<DockControl> list);

		/// <summary>Re-arranges the enclosing splits and the container after docks came or went.</summary>
		internal void NotifyChanged()
		{
			if (Owner != null)
			{
				Owner.Arrange();
				Owner.NotifyChanged();
			}
			else
			{
				DockContainer container = Parent as DockContainer;
				if (container != null)
				{
					container.ContentChanged();
				}
			}
		}
	}

	/// <summary>
	/// Places its parts one under the other (Orientation.Horizontal) or side by side (Vertical),
	/// with splitters between them; the last part takes the space left. Empty parts are hidden.
	/// </summary>
	public class SplitLayoutSystem : LayoutSystemBase
	{
		private readonly Orientation orientation;
		private readonly List<LayoutSystemBase> parts = new List<LayoutSystemBase>();
		private readonly List<Splitter> splitters = new List<Splitter>();

		public SplitLayoutSystem(int width, int height) : this(width, height, Orientation.Horizontal, new LayoutSystemBase[0])
		{
		}

		public SplitLayoutSystem(int width, int height, Orientation orientation, LayoutSystemBase[] children)
		{
			Size = new Size(width, height);
			this.orientation = orientation;
			foreach (LayoutSystemBase child in children)
			{
				AddPart(child);
			}
		}

		internal override bool HasDocks
		{
			get
			{
				foreach (LayoutSystemBase part in parts)
				{
					if (part.HasDocks)
					{
						return true;
					}
				}
				return false;
			}
		}

		internal override void CollectDocks(List<DockControl> list)
		{
			foreach (LayoutSystemBase part in parts)
			{
				part.CollectDocks(list);
			}
		}

		internal void AddPart(LayoutSystemBase part)
		{
			// Docking goes from the back of the z-order to the front, so each new control is put in front.
			if (parts.Count > 0)
			{
				Splitter splitter = new Splitter();
				splitter.Dock = orientation == Orientation.Horizontal ? DockStyle.Top : DockStyle.Left;
				splitters.Add(splitter);
				Controls.Add(splitter);
				splitter.BringToFront();
			}
			part.Owner = this;
			parts.Add(part);
			Controls.Add(part);
			part.BringToFront();
			Arrange();
		}

		internal void Arrange()
		{
			LayoutSystemBase last = null;
			foreach (LayoutSystemBase part in parts)
			{
				if (part.HasDocks)
				{
					last = part;
				}
			}

			bool before = false;
			for (int i = 0; i < parts.Count; i++)
			{
				LayoutSystemBase part = parts[i];
				bool show = part.HasDocks;
				if (i > 0)
				{
					splitters[i - 1].Visible = show && before;
				}
				part.Dock = part == last ? DockStyle.Fill : (orientation == Orientation.Horizontal ? DockStyle.Top : DockStyle.Left);
				part.Visible = show;
				before |= show;
			}
		}
	}

	/// <summary>
	/// A group of docks in one place: a caption with the front dock's Text and a close button,
	/// the front dock below it, and a tab per dock at the bottom when there are several.
	/// </summary>
	public class ControlLayoutSystem : LayoutSystemBase, ITabHost
	{
		private readonly TabGroup group;
		private readonly Label title;
		private readonly Label closeButton;

		public ControlLayoutSystem(int width, int height, DockControl[] controls, DockControl selectedControl)
		{
			Size = new Size(width, height);

			Panel caption = new Panel();
			caption.Dock = DockStyle.Top;
			caption.Height = 18;
			caption.BackColor = SystemColors.ActiveCaption;
			title = new Label();
			title.Dock = DockStyle.Fill;
			title.TextAlign = ContentAlignment.MiddleLeft;
			title.ForeColor = SystemColors.ActiveCaptionText;
			title.Click += Title_Click;
			closeButton = new Label();
			closeButton.Dock = DockStyle.Right;
			closeButton.Width = 18;
			closeButton.Text = "×";
			closeButton.TextAlign = ContentAlignment.MiddleCenter;
			closeButton.ForeColor = SystemColors.ActiveCaptionText;
			closeButton.Click += CloseButton_Click;
			caption.Controls.Add(title);
			caption.Controls.Add(closeButton);
			Controls.Add(caption);

			group = new TabGroup(this, false);
			group.Changed += Group_Changed;
			foreach (DockControl dock in controls)
			{
				group.Add(dock);
			}
			group.Select(selectedControl ?? (controls.Length > 0 ? controls[0] : null));
		}

		TabGroup ITabHost.Group
		{
			get { return group; }
		}

		internal override bool HasDocks
		{
			get { return group.Docks.Count > 0; }
		}

		internal override void CollectDocks(List<DockControl> list)
		{
			list.AddRange(group.Docks);
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// The group decides which dock shows, whatever Visible the docks were given before.
			group.Select(group.Selected);
		}

		private void Group_Changed(object sender, EventArgs e)
		{
			DockControl front = group.Selected;
			title.Text = front != null ? front.Text : "";
			closeButton.Visible = front != null && front.Closable;
			NotifyChanged();
		}

		private void Title_Click(object sender, EventArgs e)
		{
			if (group.Selected != null)
			{
				group.Selected.Activate();
			}
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			if (group.Selected != null)
			{
				group.Selected.Close();
			}
		}
	}

	/// <summary>A control whose DockControl children are shown as tabs.</summary>
	internal interface ITabHost
	{
		TabGroup Group { get; }
	}

	/// <summary>
	/// Docks shown one at a time in an owner control, with a strip of tab labels; a dock leaves the
	/// group when it is removed from the owner's Controls.
	/// </summary>
	internal sealed class TabGroup
	{
		private readonly Control owner;
		private readonly bool documents;
		private readonly List<DockControl> docks = new List<DockControl>();
		private readonly Panel strip;
		private readonly FlowLayoutPanel tabs;
		private readonly Label closeButton;
		private DockControl selected;

		/// <summary>Raised when the front dock, the set of docks or a dock's Text or Closable changes.</summary>
		public event EventHandler Changed;

		/// <summary>Documents have their tabs on top with a close button; tool groups have them at the bottom.</summary>
		public TabGroup(Control owner, bool documents)
		{
			this.owner = owner;
			this.documents = documents;

			strip = new Panel();
			strip.Dock = documents ? DockStyle.Top : DockStyle.Bottom;
			strip.Height = documents ? 22 : 21;
			strip.BackColor = documents ? SystemColors.ControlDark : SystemColors.Control;
			strip.Visible = false;
			tabs = new FlowLayoutPanel();
			tabs.Dock = DockStyle.Fill;
			tabs.WrapContents = false;
			strip.Controls.Add(tabs);
			if (documents)
			{
				closeButton = new Label();
				closeButton.Dock = DockStyle.Right;
				closeButton.Width = 20;
				closeButton.Text = "×";
				closeButton.Font = new Font(SystemFonts.DefaultFont.FontFamily, 10f, FontStyle.Bold);
				closeButton.TextAlign = ContentAlignment.MiddleCenter;
				closeButton.ForeColor = SystemColors.ControlLightLight;
				closeButton.Click += CloseButton_Click;
				strip.Controls.Add(closeButton);
			}
			owner.Controls.Add(strip);
			owner.ControlRemoved += Owner_ControlRemoved;
		}

		public IList<DockControl> Docks
		{
			get { return docks.AsReadOnly(); }
		}

		public DockControl Selected
		{
			get { return selected; }
		}

		public void Add(DockControl dock)
		{
			dock.Dock = DockStyle.Fill;
			dock.Visible = false;
			docks.Add(dock);
			owner.Controls.Add(dock);
			dock.BringToFront();
			dock.TextChanged += Dock_TextChanged;
			Refresh();
		}

		/// <summary>Shows this dock and hides the others.</summary>
		public void Select(DockControl dock)
		{
			selected = dock;
			foreach (DockControl other in docks)
			{
				if (other != dock)
				{
					other.Visible = false;
				}
			}
			if (dock != null)
			{
				dock.Visible = true;
				dock.BringToFront();
			}
			Refresh();
		}

		/// <summary>Rebuilds the tab labels and raises Changed.</summary>
		public void Refresh()
		{
			strip.Visible = documents ? docks.Count > 0 : docks.Count > 1;
			tabs.SuspendLayout();
			while (tabs.Controls.Count > 0)
			{
				tabs.Controls[0].Dispose();
			}
			foreach (DockControl dock in docks)
			{
				Label tab = new Label();
				tab.AutoSize = true;
				tab.Text = dock.Text;
				tab.Tag = dock;
				tab.Padding = new Padding(6, 3, 6, 3);
				tab.Margin = documents ? new Padding(2, 3, 0, 0) : new Padding(2, 0, 0, 2);
				tab.BorderStyle = BorderStyle.FixedSingle;
				tab.BackColor = dock == selected ? SystemColors.Window : SystemColors.Control;
				tab.Click += Tab_Click;
				tabs.Controls.Add(tab);
			}
			tabs.ResumeLayout(true);
			if (closeButton != null)
			{
				closeButton.Visible = selected != null && selected.Closable;
			}
			if (Changed != null)
			{
				Changed(this, EventArgs.Empty);
			}
		}

		private void Owner_ControlRemoved(object sender, ControlEventArgs e)
		{
			DockControl dock = e.Control as DockControl;
			int index = dock != null ? docks.IndexOf(dock) : -1;
			if (index < 0)
			{
				return;
			}
			docks.RemoveAt(index);
			dock.TextChanged -= Dock_TextChanged;
			if (dock == selected)
			{
				Select(docks.Count > 0 ? docks[Math.Min(index, docks.Count - 1)] : null);
				return;
			}
			Refresh();
		}

		private void Dock_TextChanged(object sender, EventArgs e)
		{
			Refresh();
		}

		private void Tab_Click(object sender, EventArgs e)
		{
			((DockControl)((Control)sender).Tag).Activate();
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			if (selected != null)
			{
				selected.Close();
			}
		}
	}
}
