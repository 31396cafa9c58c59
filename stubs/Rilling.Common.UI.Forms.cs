// Stand-in for the Rilling.Common.UI.Forms library (balloon pop-up forms): a borderless form shown
// with one corner at a screen point, optionally with the system's drop shadow, that tells subclasses
// when it is hidden. The shape editors (EditorBase, MethodEditor) derive from it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Rilling.Common.UI.Forms
{
	/// <summary>
	/// The corner of the balloon that sits at the anchor point.
	/// </summary>
	public enum AnchorQuadrant
	{
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}

	/// <summary>
	/// A borderless pop-up form placed by Show(Point). Activation, Deactivate, Hide and Close are
	/// those of an ordinary Form, so subclasses handle them as they like.
	/// </summary>
	public class BalloonWindow : Form
	{
		const int CS_DROPSHADOW = 0x20000;

		bool shadow = true;
		bool closing;

		public BalloonWindow()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
			AnchorQuadrant = AnchorQuadrant.TopLeft;
			AnchorQuadrantBase = AnchorQuadrant.TopLeft;
		}

		/// <summary>
		/// Whether the window asks the system for a drop shadow when its handle is created.
		/// </summary>
		[DefaultValue(true)]
		public bool Shadow
		{
			get { return shadow; }
			set { shadow = value; }
		}

		/// <summary>
		/// The corner of the balloon that Show(Point) puts at the point.
		/// </summary>
		[DefaultValue(AnchorQuadrant.TopLeft)]
		public AnchorQuadrant AnchorQuadrant { get; set; }

		/// <summary>
		/// The corner the form's layout was designed around; recorded only, placement uses AnchorQuadrant.
		/// </summary>
		[DefaultValue(AnchorQuadrant.TopLeft)]
		public AnchorQuadrant AnchorQuadrantBase { get; set; }

		/// <summary>
		/// Pixels by which the anchor corner is moved along the top or bottom edge, towards the
		/// opposite corner, so the point falls inside that edge instead of at the corner.
		/// </summary>
		[DefaultValue(0)]
		public int AnchorOffset { get; set; }

		/// <summary>
		/// Places the balloon at the screen point by AnchorQuadrant and AnchorOffset, then shows and
		/// activates it.
		/// </summary>
		public void Show(Point anchor)
		{
			int x = anchor.X;
			int y = anchor.Y;
			if (AnchorQuadrant == AnchorQuadrant.TopLeft || AnchorQuadrant == AnchorQuadrant.BottomLeft)
				x -= AnchorOffset;
			else
				x -= Width - AnchorOffset;
			if (AnchorQuadrant == AnchorQuadrant.BottomLeft || AnchorQuadrant == AnchorQuadrant.BottomRight)
				y -= Height;
			Location = new Point(x, y);
			Show();
			// Shown as on Windows, active: Mono's Show leaves the new borderless form inactive,
			// so it would never raise Deactivate.
			Activate();
		}

		/// <summary>
		/// Called after the balloon is hidden while it stays open (Hide or Visible = false); not
		/// called when it is closed.
		/// </summary>
		protected virtual void OnHide()
		{
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				if (shadow)
					cp.ClassStyle |= CS_DROPSHADOW;
				return cp;
			}
		}

		protected override void SetVisibleCore(bool value)
		{
			bool wasVisible = Visible;
			if (value)
				closing = false;
			base.SetVisibleCore(value);
			if (wasVisible && !value && !closing && !Disposing && !IsDisposed)
				OnHide();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			closing = !e.Cancel;
		}

		/// <summary>
		/// A balloon that is closing or disposed does not raise Deactivate, so a handler that closes
		/// it on Deactivate (EditorBase) does not run again while it goes away.
		/// </summary>
		protected override void OnDeactivate(EventArgs e)
		{
			if (closing || Disposing || IsDisposed)
				return;
			base.OnDeactivate(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
		}
	}
}
