// Stand-in for the TD.Eyefinder library (an Outlook-style navigation bar): a NavigationBar shows the
// selected NavigationPane under a title and stacks a clickable header per pane at its bottom. The panes
// are the bar's only child controls; the title and headers are painted by the bar. Built over Windows Forms.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TD.Eyefinder
{
	/// <summary>One page of a NavigationBar; visible only while it is the selected pane.</summary>
	public class NavigationPane : Panel
	{
		private Image largeImage;
		private Image smallImage;

		/// <summary>Drawn on the pane's header.</summary>
		public Image LargeImage
		{
			get { return largeImage; }
			set
			{
				largeImage = value;
				RepaintBar();
			}
		}

		/// <summary>Drawn in the bar's title while the pane is selected.</summary>
		public Image SmallImage
		{
			get { return smallImage; }
			set
			{
				smallImage = value;
				RepaintBar();
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			RepaintBar();
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			RepaintBar();
		}

		private void RepaintBar()
		{
			if (Parent != null)
			{
				Parent.Invalidate();
			}
		}
	}

	/// <summary>
	/// Shows one NavigationPane at a time: a title with its Text on top, its content in the middle and
	/// a header per pane (up to ShowPanes) at the bottom; clicking a header selects that pane.
	/// </summary>
	public class NavigationBar : Control
	{
		private NavigationPane selectedPane;
		private Font headerFont = new Font(Control.DefaultFont.FontFamily, 12f, FontStyle.Bold);
		private Font paneFont = new Font(Control.DefaultFont, FontStyle.Bold);
		private int showPanes = 4;
		private bool syncPending;

		public NavigationBar()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
			BackColor = SystemColors.Control;
		}

		public Font HeaderFont
		{
			get { return headerFont; }
			set
			{
				headerFont = value;
				PerformLayout();
				Invalidate();
			}
		}

		public Font PaneFont
		{
			get { return paneFont; }
			set
			{
				paneFont = value;
				PerformLayout();
				Invalidate();
			}
		}

		/// <summary>How many panes get a header at the bottom.</summary>
		public int ShowPanes
		{
			get { return showPanes; }
			set
			{
				showPanes = Math.Max(0, value);
				PerformLayout();
				Invalidate();
			}
		}

		/// <summary>The pane shown; setting it hides the other panes and shows this one.</summary>
		public NavigationPane SelectedPane
		{
			get { return selectedPane; }
			set
			{
				if (value == selectedPane)
				{
					return;
				}
				selectedPane = value;
				SyncPanes();
				PerformLayout();
				Invalidate();
			}
		}

		private int TitleHeight
		{
			get { return headerFont.Height + 8; }
		}

		private int HeaderHeight
		{
			get { return Math.Max(paneFont.Height, 24) + 8; }
		}

		private List<NavigationPane> Panes()
		{
			List<NavigationPane> panes = new List<NavigationPane>();
			foreach (Control c in Controls)
			{
				NavigationPane pane = c as NavigationPane;
				if (pane != null)
				{
					panes.Add(pane);
				}
			}
			return panes;
		}

		private List<NavigationPane> HeaderPanes()
		{
			List<NavigationPane> panes = Panes();
			if (panes.Count > showPanes)
			{
				panes.RemoveRange(showPanes, panes.Count - showPanes);
			}
			return panes;
		}

		private Rectangle HeaderBounds(int index, int count)
		{
			return new Rectangle(0, Height - 1 - (count - index) * HeaderHeight, Width, HeaderHeight);
		}

		/// <summary>Hides every pane but the selected one, hiding first so the shown pane's VisibleChanged comes last.</summary>
		private void SyncPanes()
		{
			foreach (NavigationPane pane in Panes())
			{
				if (pane != selectedPane && pane.Visible)
				{
					pane.Visible = false;
				}
			}
			if (selectedPane != null && !selectedPane.Visible)
			{
				selectedPane.Visible = true;
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			// The pane is shown or hidden at the next layout, once its content has been added.
			syncPending = true;
			Invalidate();
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);
			if (e.Control == selectedPane)
			{
				selectedPane = null;
				syncPending = true;
			}
			Invalidate();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			if (syncPending)
			{
				syncPending = false;
				if (selectedPane == null)
				{
					List<NavigationPane> panes = Panes();
					selectedPane = panes.Count > 0 ? panes[0] : null;
				}
				SyncPanes();
			}
			if (selectedPane != null)
			{
				int headers = HeaderPanes().Count;
				int top = TitleHeight;
				int bottom = Height - 1 - headers * HeaderHeight;
				selectedPane.Bounds = new Rectangle(1, top, Math.Max(0, Width - 2), Math.Max(0, bottom - top));
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			Rectangle title = new Rectangle(0, 0, Width, TitleHeight);
			if (title.Width > 0)
			{
				using (LinearGradientBrush brush = new LinearGradientBrush(title, SystemColors.ActiveCaption, SystemColors.InactiveCaption, LinearGradientMode.Vertical))
				{
					g.FillRectangle(brush, title);
				}
			}
			int textLeft = 6;
			if (selectedPane != null)
			{
				if (selectedPane.SmallImage != null)
				{
					g.DrawImage(selectedPane.SmallImage, new Rectangle(4, (TitleHeight - 16) / 2, 16, 16));
					textLeft = 24;
				}
				TextRenderer.DrawText(g, selectedPane.Text, headerFont, new Rectangle(textLeft, 0, Width - textLeft, TitleHeight), SystemColors.ActiveCaptionText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			}

			List<NavigationPane> panes = HeaderPanes();
			for (int i = 0; i < panes.Count; i++)
			{
				NavigationPane pane = panes[i];
				Rectangle r = HeaderBounds(i, panes.Count);
				Color back = pane == selectedPane ? Color.FromArgb(255, 213, 140) : SystemColors.Control;
				using (LinearGradientBrush brush = new LinearGradientBrush(r, ControlPaint.LightLight(back), back, LinearGradientMode.Vertical))
				{
					g.FillRectangle(brush, r);
				}
				g.DrawLine(SystemPens.ControlDark, r.Left, r.Top, r.Right, r.Top);
				int left = 6;
				if (pane.LargeImage != null)
				{
					g.DrawImage(pane.LargeImage, new Rectangle(r.Left + 4, r.Top + (r.Height - 24) / 2, 24, 24));
					left = 34;
				}
				Color fore = pane.Enabled ? SystemColors.ControlText : SystemColors.GrayText;
				TextRenderer.DrawText(g, pane.Text, paneFont, new Rectangle(r.Left + left, r.Top, r.Width - left, r.Height), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			}
			g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			List<NavigationPane> panes = HeaderPanes();
			for (int i = 0; i < panes.Count; i++)
			{
				if (panes[i].Enabled && HeaderBounds(i, panes.Count).Contains(e.Location))
				{
					SelectedPane = panes[i];
					return;
				}
			}
		}
	}
}
