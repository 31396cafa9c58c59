using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace RenbeTra.UI
{
	/// <summary>
	/// Blank WhiteSmoke panel with no child controls. Initialize has an empty body, so calling it
	/// sets nothing up; only the designer container is disposed.
	/// </summary>
	public class ctlDynamicHelp : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ctlDynamicHelp()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Name = "ctlDynamicHelp";
		}
		#endregion

		public void Initialize()
		{
		}
	}
}
