// Stand-in for the Wildgrape.Aqua.Controls library (a pulsing push button): a Windows Forms Button
// whose back colour pulses while it marks the active mode (ctlDesigner's selection and pen mode buttons).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Wildgrape.Aqua.Controls
{
	/// <summary>
	/// A button that, between StartPulsing and StopPulsing, fades its back colour to a highlight and back.
	/// </summary>
	public class Button : System.Windows.Forms.Button
	{
		static readonly Color PulseColor = Color.FromArgb(120, 180, 240);
		const int Steps = 12;

		readonly Timer timer = new Timer();
		bool pulse = true;
		bool pulsing;
		int step;
		Color restBackColor;
		bool restUseVisualStyleBackColor;

		public Button()
		{
			timer.Interval = 60;
			timer.Tick += new EventHandler(timer_Tick);
		}

		/// <summary>
		/// Sized so that the caption fits, as callers place these buttons without setting a size.
		/// </summary>
		protected override Size DefaultSize
		{
			get { return new Size(112, 30); }
		}

		/// <summary>
		/// Whether the button may pulse; turning it off stops a running pulse.
		/// </summary>
		[DefaultValue(true)]
		public bool Pulse
		{
			get { return pulse; }
			set
			{
				pulse = value;
				if (!pulse)
					StopPulsing();
			}
		}

		/// <summary>
		/// Whether the pulse should stop when the button loses the focus; recorded only, as the
		/// program sets it to false.
		/// </summary>
		[DefaultValue(false)]
		public bool StopPulseOnLostFocus { get; set; }

		public void StartPulsing()
		{
			if (!pulse || pulsing)
				return;
			pulsing = true;
			restBackColor = BackColor;
			restUseVisualStyleBackColor = UseVisualStyleBackColor;
			// A themed button would not show its back colour.
			UseVisualStyleBackColor = false;
			step = 0;
			timer.Start();
		}

		public void StopPulsing()
		{
			if (!pulsing)
				return;
			pulsing = false;
			timer.Stop();
			BackColor = restBackColor;
			UseVisualStyleBackColor = restUseVisualStyleBackColor;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				timer.Dispose();
			base.Dispose(disposing);
		}

		void timer_Tick(object sender, EventArgs e)
		{
			// Triangle wave 0..1..0 over 2 * Steps ticks.
			step = (step + 1) % (2 * Steps);
			float t = (step <= Steps ? step : 2 * Steps - step) / (float)Steps;
			BackColor = Color.FromArgb(
				(int)(restBackColor.R + (PulseColor.R - restBackColor.R) * t),
				(int)(restBackColor.G + (PulseColor.G - restBackColor.G) * t),
				(int)(restBackColor.B + (PulseColor.B - restBackColor.B) * t));
		}
	}
}
