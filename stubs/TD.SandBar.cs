// Stand-in for the TD.SandBar library (menus and toolbars): a menu bar and toolbars built over the
// Windows Forms MenuStrip/ToolStrip family, laid out in rows by ToolBarContainer, with the members
// ctlTop uses.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandBar
{
	/// <summary>
	/// Holds the four bar containers of a form and the form itself. Menu shortcuts are matched
	/// against the keys pressed in the owner form.
	/// </summary>
	public class SandBarManager : Component, IMessageFilter
	{
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_SYSKEYDOWN = 0x0104;

		private Form _OwnerForm;

		public ToolBarContainer TopContainer { get; set; }
		public ToolBarContainer BottomContainer { get; set; }
		public ToolBarContainer LeftContainer { get; set; }
		public ToolBarContainer RightContainer { get; set; }

		/// <summary>
		/// The form whose key presses run the menu shortcuts; null stops them.
		/// </summary>
		public Form OwnerForm
		{
			get { return _OwnerForm; }
			set
			{
				if (_OwnerForm != null)
				{
					_OwnerForm.Disposed -= OwnerFormDisposed;
					Application.RemoveMessageFilter(this);
				}
				_OwnerForm = value;
				if (_OwnerForm != null)
				{
					_OwnerForm.Disposed += OwnerFormDisposed;
					Application.AddMessageFilter(this);
				}
			}
		}

		private void OwnerFormDisposed(object sender, EventArgs e)
		{
			OwnerForm = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				OwnerForm = null;
			base.Dispose(disposing);
		}

		bool IMessageFilter.PreFilterMessage(ref Message m)
		{
			if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
				return false;
			Control target = Control.FromChildHandle(m.HWnd);
			if (target == null || target.FindForm() != _OwnerForm)
				return false;
			Keys keys = ((Keys)(int)(long)m.WParam & Keys.KeyCode) | Control.ModifierKeys;
			foreach (ToolBarContainer container in new ToolBarContainer[] { TopContainer, BottomContainer, LeftContainer, RightContainer })
			{
				if (container != null && container.RunShortcut(keys))
					return true;
			}
			return false;
		}
	}

	/// <summary>
	/// A docked strip of the form that stacks its bars in rows: one row per DockLine, the bars of
	/// a row ordered by DockOffset. It takes the height (or, docked left or right, the width) its
	/// bars need.
	/// </summary>
	public class ToolBarContainer : Control
	{
		public SandBarManager Manager { get; set; }

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			List<DockableBar> bars = new List<DockableBar>();
			foreach (Control control in Controls)
			{
				if (control is DockableBar)
					bars.Add((DockableBar)control);
			}
			bars.Sort(CompareBars);

			int y = 0;
			int width = 0;
			for (int i = 0; i < bars.Count; )
			{
				int line = bars[i].DockLine;
				int x = 0;
				int height = 0;
				for (; i < bars.Count && bars[i].DockLine == line; i++)
				{
					DockableBar bar = bars[i];
					Size size = bar.GetPreferredSize(Size.Empty);
					int barWidth = bar.FillsLine ? Math.Max(ClientSize.Width - x, size.Width) : size.Width;
					bar.SetBounds(x, y, barWidth, size.Height);
					x += barWidth;
					height = Math.Max(height, size.Height);
				}
				y += height;
				width = Math.Max(width, x);
			}

			if (Dock == DockStyle.Left || Dock == DockStyle.Right)
			{
				if (Width != width)
					Width = width;
			}
			else if (Height != y)
				Height = y;
		}

		private int CompareBars(DockableBar a, DockableBar b)
		{
			if (a.DockLine != b.DockLine)
				return a.DockLine.CompareTo(b.DockLine);
			if (a.DockOffset != b.DockOffset)
				return a.DockOffset.CompareTo(b.DockOffset);
			return Controls.GetChildIndex(a).CompareTo(Controls.GetChildIndex(b));
		}

		internal bool RunShortcut(Keys keys)
		{
			foreach (Control control in Controls)
			{
				ToolBar bar = control as ToolBar;
				if (bar != null && bar.Visible && bar.Enabled && bar.RunShortcut(keys))
					return true;
			}
			return false;
		}
	}

	/// <summary>
	/// A bar placed by a ToolBarContainer.
	/// </summary>
	public abstract class DockableBar : Control
	{
		private int _DockLine;
		private int _DockOffset;

		/// <summary>
		/// The row of the container the bar sits in, counted from 0.
		/// </summary>
		public int DockLine
		{
			get { return _DockLine; }
			set { _DockLine = value; Parent?.PerformLayout(); }
		}

		/// <summary>
		/// The order of the bar within its row.
		/// </summary>
		public int DockOffset
		{
			get { return _DockOffset; }
			set { _DockOffset = value; Parent?.PerformLayout(); }
		}

		public Guid Guid { get; set; }

		/// <summary>
		/// True when the bar takes the rest of its row.
		/// </summary>
		internal virtual bool FillsLine
		{
			get { return false; }
		}
	}

	/// <summary>
	/// What holds items: a bar or a drop-down menu.
	/// </summary>
	internal interface IItemHost
	{
		ToolBar Bar { get; }
		void Rebuild();
	}

	/// <summary>
	/// A toolbar: a ToolStrip showing the items in Buttons.
	/// </summary>
	public class ToolBar : DockableBar, IItemHost
	{
		public delegate void ButtonClickEventHandler(object sender, ToolBarItemEventArgs e);

		/// <summary>
		/// Raised after an item of the bar or of its menus has raised Activate.
		/// </summary>
		public event ButtonClickEventHandler ButtonClick;

		internal readonly ToolStrip Strip;
		private ImageList _ImageList;
		internal bool FlipLast;

		public ToolBar()
		{
			Strip = CreateStrip();
			Strip.Dock = DockStyle.Fill;
			Controls.Add(Strip);
			Buttons = new ToolbarItemCollection<ToolbarItemBase>(this);
		}

		public ToolbarItemCollection<ToolbarItemBase> Buttons { get; private set; }

		/// <summary>
		/// The images that the ImageIndex of the bar's items and menu items refer to.
		/// </summary>
		public ImageList ImageList
		{
			get { return _ImageList; }
			set { _ImageList = value; ((IItemHost)this).Rebuild(); }
		}

		internal virtual ToolStrip CreateStrip()
		{
			return new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			return Strip.GetPreferredSize(Size.Empty);
		}

		ToolBar IItemHost.Bar
		{
			get { return this; }
		}

		void IItemHost.Rebuild()
		{
			Strip.SuspendLayout();
			Strip.Items.Clear();
			for (int i = 0; i < Buttons.Count; i++)
			{
				ToolbarItemBase item = Buttons[i];
				ToolStripItem stripItem = item.StripItem;
				stripItem.Alignment = FlipLast && i == Buttons.Count - 1 ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
				if (item.BeginGroup && i > 0)
				{
					item.Separator.Alignment = stripItem.Alignment;
					Strip.Items.Add(item.Separator);
				}
				Strip.Items.Add(stripItem);
				item.Attach(this);
			}
			Strip.ResumeLayout();
			Relayout();
		}

		/// <summary>
		/// Lets the container fit the bar again after its items changed size.
		/// </summary>
		internal void Relayout()
		{
			if (Parent != null)
				Parent.PerformLayout();
		}

		internal void OnButtonClick(ToolbarItemBase item)
		{
			if (ButtonClick != null)
				ButtonClick(this, new ToolBarItemEventArgs(item));
		}

		internal bool RunShortcut(Keys keys)
		{
			foreach (ToolbarItemBase item in Buttons)
			{
				if (item.RunShortcut(keys))
					return true;
			}
			return false;
		}
	}

	/// <summary>
	/// The menu bar: a MenuStrip that takes the whole row, with MenuBarItems opening the menus.
	/// </summary>
	public class MenuBar : ToolBar
	{
		internal override ToolStrip CreateStrip()
		{
			return new MenuStrip();
		}

		internal override bool FillsLine
		{
			get { return true; }
		}

		/// <summary>
		/// Puts the last item at the right end of the bar.
		/// </summary>
		public bool FlipLastItem
		{
			get { return FlipLast; }
			set { FlipLast = value; ((IItemHost)this).Rebuild(); }
		}
	}

	/// <summary>
	/// A bar that holds a panel of other controls.
	/// </summary>
	public class ContainerBar : DockableBar
	{
		internal override bool FillsLine
		{
			get { return true; }
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			return Size;
		}
	}

	/// <summary>
	/// The panel that fills a ContainerBar.
	/// </summary>
	public class ContainerBarClientPanel : Panel
	{
		public ContainerBarClientPanel()
		{
			Dock = DockStyle.Fill;
		}
	}

	/// <summary>
	/// The items of a bar or of a menu; adding or removing one changes what is shown at once.
	/// </summary>
	public class ToolbarItemCollection<T> : Collection<T> where T : ToolbarItemBase
	{
		private readonly IItemHost _Host;

		internal ToolbarItemCollection(IItemHost host)
		{
			_Host = host;
		}

		public void AddRange(T[] items)
		{
			foreach (T item in items)
				Items.Add(item);
			_Host.Rebuild();
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			_Host.Rebuild();
		}

		protected override void SetItem(int index, T item)
		{
			base.SetItem(index, item);
			_Host.Rebuild();
		}

		protected override void RemoveItem(int index)
		{
			T item = this[index];
			base.RemoveItem(index);
			item.Detach();
			_Host.Rebuild();
		}

		protected override void ClearItems()
		{
			foreach (T item in this)
				item.Detach();
			base.ClearItems();
			_Host.Rebuild();
		}
	}

	public class ToolBarItemEventArgs : EventArgs
	{
		public ToolBarItemEventArgs(ToolbarItemBase item)
		{
			Item = item;
		}

		public ToolbarItemBase Item { get; private set; }
	}

	/// <summary>
	/// An item of a bar or menu, shown by one ToolStripItem that follows its properties.
	/// </summary>
	public abstract class ToolbarItemBase
	{
		private string _Text = string.Empty;
		private bool _Enabled = true;
		private bool _Visible = true;
		private bool _BeginGroup;
		private ToolStripSeparator _Separator;
		internal IItemHost Host;

		public object Tag { get; set; }

		public string Text
		{
			get { return _Text; }
			set { _Text = value ?? string.Empty; Changed(true); }
		}

		public bool Enabled
		{
			get { return _Enabled; }
			set { _Enabled = value; Changed(false); }
		}

		public bool Visible
		{
			get { return _Visible; }
			set { _Visible = value; Changed(true); }
		}

		/// <summary>
		/// Puts a separator before the item.
		/// </summary>
		public bool BeginGroup
		{
			get { return _BeginGroup; }
			set
			{
				_BeginGroup = value;
				if (Host != null)
					Host.Rebuild();
			}
		}

		internal abstract ToolStripItem StripItem { get; }

		internal ToolStripSeparator Separator
		{
			get
			{
				if (_Separator == null)
					_Separator = new ToolStripSeparator();
				return _Separator;
			}
		}

		internal ToolBar Bar
		{
			get { return Host == null ? null : Host.Bar; }
		}

		internal virtual void Attach(IItemHost host)
		{
			Host = host;
			Sync();
			SyncImage();
		}

		internal void Detach()
		{
			Host = null;
		}

		/// <summary>
		/// Copies the item's state to its ToolStripItem.
		/// </summary>
		internal virtual void Sync()
		{
			if (!(StripItem is ToolStripControlHost))
				StripItem.Text = _Text;
			StripItem.Enabled = _Enabled;
			StripItem.Available = _Visible;
			if (_Separator != null)
				_Separator.Available = _Visible;
		}

		internal virtual void SyncImage()
		{
		}

		internal virtual bool RunShortcut(Keys keys)
		{
			return false;
		}

		protected void Changed(bool resized)
		{
			Sync();
			if (resized)
				Relayout();
		}

		protected void Relayout()
		{
			if (Bar != null)
				Bar.Relayout();
		}

		protected Image ImageAt(int index)
		{
			ImageList list = Bar == null ? null : Bar.ImageList;
			if (list == null || index < 0 || index >= list.Images.Count)
				return null;
			return list.Images[index];
		}
	}

	/// <summary>
	/// An item that raises Activate when clicked; its bar then raises ButtonClick.
	/// </summary>
	public abstract class ButtonItemBase : ToolbarItemBase
	{
		private bool _Checked;
		private int _ImageIndex = -1;

		public event EventHandler Activate;

		public bool Checked
		{
			get { return _Checked; }
			set { _Checked = value; Changed(false); }
		}

		public int ImageIndex
		{
			get { return _ImageIndex; }
			set { _ImageIndex = value; SyncImage(); Relayout(); }
		}

		internal void OnActivate(object sender, EventArgs e)
		{
			if (Activate != null)
				Activate(this, EventArgs.Empty);
			if (Bar != null)
				Bar.OnButtonClick(this);
		}
	}

	/// <summary>
	/// A toolbar button.
	/// </summary>
	public class ButtonItem : ButtonItemBase
	{
		private readonly ToolStripButton _Button = new ToolStripButton();
		private Image _Image;
		private Icon _Icon;
		private Image _IconImage;
		private string _ToolTipText = string.Empty;

		public ButtonItem()
		{
			_Button.Click += OnActivate;
		}

		internal override ToolStripItem StripItem
		{
			get { return _Button; }
		}

		public Image Image
		{
			get { return _Image; }
			set { _Image = value; SyncImage(); Relayout(); }
		}

		public Icon Icon
		{
			get { return _Icon; }
			set
			{
				_Icon = value;
				_IconImage = value == null ? null : value.ToBitmap();
				SyncImage();
				Relayout();
			}
		}

		public string ToolTipText
		{
			get { return _ToolTipText; }
			set { _ToolTipText = value ?? string.Empty; Changed(false); }
		}

		/// <summary>
		/// The menu item that does the same as this button. It is only a link: the two keep their
		/// own state and raise their own Activate.
		/// </summary>
		public MenuButtonItem BuddyMenu { get; set; }

		internal override void Sync()
		{
			base.Sync();
			_Button.Checked = Checked;
			_Button.ToolTipText = _ToolTipText;
		}

		internal override void SyncImage()
		{
			_Button.Image = _Image ?? _IconImage ?? ImageAt(ImageIndex);
		}
	}

	/// <summary>
	/// A menu command; its Shortcut runs it from anywhere in the manager's owner form.
	/// </summary>
	public class MenuButtonItem : ButtonItemBase
	{
		private readonly ToolStripMenuItem _Item = new ToolStripMenuItem();
		private Shortcut _Shortcut;

		public MenuButtonItem()
		{
			_Item.Click += OnActivate;
		}

		internal override ToolStripItem StripItem
		{
			get { return _Item; }
		}

		public Shortcut Shortcut
		{
			get { return _Shortcut; }
			set { _Shortcut = value; _Item.ShortcutKeyDisplayString = value == Shortcut.None ? null : ShortcutText(value); }
		}

		public Size IconSize { get; set; }

		internal override void Sync()
		{
			base.Sync();
			_Item.Checked = Checked;
		}

		internal override void SyncImage()
		{
			_Item.Image = ImageAt(ImageIndex);
		}

		internal override bool RunShortcut(Keys keys)
		{
			if (_Shortcut == Shortcut.None || (Keys)_Shortcut != keys || !Enabled || !Visible)
				return false;
			OnActivate(this, EventArgs.Empty);
			return true;
		}

		private static string ShortcutText(Shortcut shortcut)
		{
			Keys keys = (Keys)shortcut;
			string text = string.Empty;
			if ((keys & Keys.Control) != 0)
				text += "Ctrl+";
			if ((keys & Keys.Shift) != 0)
				text += "Shift+";
			if ((keys & Keys.Alt) != 0)
				text += "Alt+";
			Keys key = keys & Keys.KeyCode;
			return text + (key == Keys.Delete ? "Del" : key.ToString());
		}
	}

	/// <summary>
	/// A title on the menu bar that opens a drop-down of MenuItems.
	/// </summary>
	public class MenuBarItem : ToolbarItemBase, IItemHost
	{
		private readonly ToolStripMenuItem _Item = new ToolStripMenuItem();

		public MenuBarItem()
		{
			MenuItems = new ToolbarItemCollection<MenuButtonItem>(this);
		}

		public ToolbarItemCollection<MenuButtonItem> MenuItems { get; private set; }

		internal override ToolStripItem StripItem
		{
			get { return _Item; }
		}

		internal override void Attach(IItemHost host)
		{
			base.Attach(host);
			foreach (MenuButtonItem item in MenuItems)
				item.Attach(this);
		}

		internal override bool RunShortcut(Keys keys)
		{
			if (!Enabled || !Visible)
				return false;
			foreach (MenuButtonItem item in MenuItems)
			{
				if (item.RunShortcut(keys))
					return true;
			}
			return false;
		}

		ToolBar IItemHost.Bar
		{
			get { return Bar; }
		}

		void IItemHost.Rebuild()
		{
			_Item.DropDownItems.Clear();
			for (int i = 0; i < MenuItems.Count; i++)
			{
				MenuButtonItem item = MenuItems[i];
				if (item.BeginGroup && i > 0)
					_Item.DropDownItems.Add(item.Separator);
				_Item.DropDownItems.Add(item.StripItem);
				item.Attach(this);
			}
		}
	}

	/// <summary>
	/// A combo box on a bar, showing DefaultText until the user types or picks something.
	/// </summary>
	public class ComboBoxItem : ToolbarItemBase
	{
		private readonly ToolStripComboBox _ComboBox = new ToolStripComboBox();
		private string _DefaultText = string.Empty;

		public ComboBoxItem()
		{
			Padding = new ItemPadding(this);
		}

		internal override ToolStripItem StripItem
		{
			get { return _ComboBox; }
		}

		public int ControlWidth
		{
			get { return _ComboBox.Width; }
			set { _ComboBox.AutoSize = false; _ComboBox.Width = value; Changed(true); }
		}

		public string DefaultText
		{
			get { return _DefaultText; }
			set { _DefaultText = value ?? string.Empty; _ComboBox.Text = _DefaultText; }
		}

		/// <summary>
		/// Space around the box on the bar.
		/// </summary>
		public ItemPadding Padding { get; private set; }

		internal override void Sync()
		{
			base.Sync();
			_ComboBox.Margin = new System.Windows.Forms.Padding(Padding.Left, Padding.Top, Padding.Right, Padding.Bottom);
		}
	}

	/// <summary>
	/// Left, top, right and bottom space of an item; setting one shows at once.
	/// </summary>
	public class ItemPadding
	{
		private readonly ToolbarItemBase _Item;
		private int _Left;
		private int _Top;
		private int _Right;
		private int _Bottom;

		internal ItemPadding(ToolbarItemBase item)
		{
			_Item = item;
		}

		public int Left
		{
			get { return _Left; }
			set { _Left = value; _Item.Sync(); }
		}

		public int Top
		{
			get { return _Top; }
			set { _Top = value; _Item.Sync(); }
		}

		public int Right
		{
			get { return _Right; }
			set { _Right = value; _Item.Sync(); }
		}

		public int Bottom
		{
			get { return _Bottom; }
			set { _Bottom = value; _Item.Sync(); }
		}
	}
}
