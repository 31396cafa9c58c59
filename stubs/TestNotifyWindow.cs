// Stand-in for the TestNotifyWindow library (a pop-up notification window): a small borderless
// window at the bottom right of the working area that shows a title and a message, does not take
// the focus, and closes itself after a few seconds.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TestNotifyWindow
{
	public class NotifyWindow : Form
	{
		const int WS_EX_TOPMOST = 0x8;
		const int WindowWidth = 260;
		const int Gap = 8;
		const int ShowMilliseconds = 5000;

		readonly Timer timer = new Timer();

		public NotifyWindow(string title, string text)
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
			BackColor = SystemColors.Info;
			ForeColor = SystemColors.InfoText;
			Padding = new Padding(Gap);

			Label lblText = new Label();
			lblText.Dock = DockStyle.Fill;
			lblText.Text = text;

			Label lblTitle = new Label();
			lblTitle.Dock = DockStyle.Top;
			lblTitle.Font = new Font(Font, FontStyle.Bold);
			lblTitle.Text = title;
			lblTitle.Height = lblTitle.Font.Height + 6;

			Controls.Add(lblText);
			Controls.Add(lblTitle);

			int textWidth = WindowWidth - 2 * Gap;
			Size textSize = TextRenderer.MeasureText(text ?? "", Font, new Size(textWidth, 0), TextFormatFlags.WordBreak);
			ClientSize = new Size(WindowWidth, 2 * Gap + lblTitle.Height + textSize.Height + 4);

			timer.Interval = ShowMilliseconds;
			timer.Tick += new EventHandler(timer_Tick);
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ExStyle |= WS_EX_TOPMOST;
				return cp;
			}
		}

		/// <summary>
		/// Shows the window at the bottom right of the working area and starts the countdown to its closing.
		/// </summary>
		public void Notify()
		{
			Rectangle area = Screen.PrimaryScreen.WorkingArea;
			Location = new Point(area.Right - Width - Gap, area.Bottom - Height - Gap);
			Show();
			timer.Start();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				timer.Dispose();
			base.Dispose(disposing);
		}

		void timer_Tick(object sender, EventArgs e)
		{
			timer.Stop();
			Close();
		}
	}
}
