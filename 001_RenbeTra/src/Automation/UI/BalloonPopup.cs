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
		private Label lblTitle = new Label();
		private Label lblText = new Label();
		private Timer tmrClose = new Timer();
		private int _Timeout;

		/// <summary>
		/// Milliseconds the pop-up stays up; 0 or less keeps it up.
		/// </summary>
		public int Timeout
		{
			get { return _Timeout; }
			set { _Timeout = value; }
		}

		public BalloonPopup()
		{
			this.lblTitle.Dock = DockStyle.Top;
			this.lblTitle.Font = new Font(this.Font, FontStyle.Bold);
			this.lblText.Dock = DockStyle.Fill;
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.lblTitle);
			this.BackColor = SystemColors.Info;
			this.ClientSize = new Size(240, 72);
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.tmrClose.Tick += new EventHandler(tmrClose_Tick);
		}

		public void SetText(string title, string text)
		{
			lblTitle.Text = title;
			lblText.Text = text;
		}

		/// <summary>
		/// Shows the pop-up at the top left corner of the control, owned by its form.
		/// </summary>
		public void Show(Control parent)
		{
			Location = parent.PointToScreen(Point.Empty);
			if (_Timeout > 0)
			{
				tmrClose.Interval = _Timeout;
				tmrClose.Start();
			}
			base.Show(parent.FindForm());
		}

		private void tmrClose_Tick(object sender, EventArgs e)
		{
			tmrClose.Stop();
			Close();
		}
	}
}
