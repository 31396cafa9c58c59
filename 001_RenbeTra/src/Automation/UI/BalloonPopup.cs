using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenbeTra.Automation.UI
{
	/// <summary>
	/// A small borderless pop-up with a title and a text, shown near a control and closed after
	/// Timeout milliseconds.
	/// </summary>
	public class BalloonPopup : Form
	{
		private const int OFFSET = 16;

		private Label lblTitle;
		private Label lblText;
		private Timer tmrClose;
		private int _Timeout = 5000;

		/// <summary>
		/// Milliseconds the pop-up stays up; 0 or less keeps it until it is clicked.
		/// </summary>
		public int Timeout
		{
			get { return _Timeout; }
			set { _Timeout = value; }
		}

		public BalloonPopup()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.lblText = new Label();
			this.tmrClose = new Timer();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = DockStyle.Top;
			this.lblTitle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			this.lblTitle.Height = 20;
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Click += new EventHandler(Popup_Click);
			// 
			// lblText
			// 
			this.lblText.Dock = DockStyle.Fill;
			this.lblText.Name = "lblText";
			this.lblText.Click += new EventHandler(Popup_Click);
			// 
			// tmrClose
			// 
			this.tmrClose.Tick += new EventHandler(tmrClose_Tick);
			// 
			// BalloonPopup
			// 
			this.BackColor = SystemColors.Info;
			this.ClientSize = new Size(240, 72);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.lblTitle);
			this.Font = new Font("Tahoma", 8.25F);
			this.ForeColor = SystemColors.InfoText;
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "BalloonPopup";
			this.Padding = new Padding(6);
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.TopMost = true;
			this.Click += new EventHandler(Popup_Click);
			this.ResumeLayout(false);
		}

		public void SetText(string title, string text)
		{
			lblTitle.Text = title;
			lblText.Text = text;
		}

		/// <summary>
		/// Shows the pop-up over the top left corner of the control, owned by its form.
		/// </summary>
		public void Show(Control parent)
		{
			Point corner = parent.PointToScreen(Point.Empty);
			Location = new Point(corner.X + OFFSET, corner.Y + OFFSET);
			if (_Timeout > 0)
			{
				tmrClose.Interval = _Timeout;
				tmrClose.Start();
			}
			base.Show(parent.FindForm());
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				tmrClose.Dispose();
			base.Dispose(disposing);
		}

		private void tmrClose_Tick(object sender, EventArgs e)
		{
			tmrClose.Stop();
			Close();
		}

		private void Popup_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
