using System;
using System.Windows.Forms;
using RenbeTra.Automation;
using RenbeTra.Automation.Helper;
using RenbeTra.UI;

namespace RenbeTra
{
	/// <summary>
	/// Starts RenbeTra: reads the designer map and the tool boxes, then runs the main window.
	/// </summary>
	public class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			DesignerMapLoader.LoadDesignerMap();
			// The tool boxes must be filled before the main window builds its tool box panes.
			ToolBoxHelper.Populate(_Application.ToolBoxes);
			Application.Run(new frmMain());
		}
	}
}
