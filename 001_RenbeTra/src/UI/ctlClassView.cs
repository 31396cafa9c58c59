using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace RenbeTra.UI
{
	/// <summary>
	/// Panel holding one borderless tree view docked to fill it. No nodes are added anywhere in
	/// this class, and Initialize has an empty body, so calling it sets nothing up.
	/// </summary>
	public class ctlClassView : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TreeView treClassView;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ctlClassView()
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
			this.treClassView = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// treClassView
			// 
			this.treClassView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treClassView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treClassView.ImageIndex = -1;
			this.treClassView.Location = new System.Drawing.Point(0, 0);
			this.treClassView.Name = "treClassView";
			this.treClassView.SelectedImageIndex = -1;
			this.treClassView.Size = new System.Drawing.Size(150, 150);
			this.treClassView.TabIndex = 0;
			// 
			// ctlClassView
			// 
			this.Controls.Add(this.treClassView);
			this.Name = "ctlClassView";
			this.ResumeLayout(false);

		}
		#endregion

		public void Initialize()
		{
		}
	}
}
