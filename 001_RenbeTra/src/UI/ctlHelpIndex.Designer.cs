using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace RenbeTra.UI
{
	public class ctlHelpIndex : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.ListBox lstTopics;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ctlHelpIndex()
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
			this.label1 = new System.Windows.Forms.Label();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.lstTopics = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize =true ;
			this.label1.Location = new System.Drawing.Point(8, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(43, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Search:";
			// 
			// txtSearch
			// 
			this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSearch.Location = new System.Drawing.Point(4, 26);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(217, 20);
			this.txtSearch.TabIndex = 1;
			this.txtSearch.Text = "";
			// 
			// lstTopics
			// 
			this.lstTopics.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstTopics.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lstTopics.Location = new System.Drawing.Point(4, 53);
			this.lstTopics.Name = "lstTopics";
			this.lstTopics.Size = new System.Drawing.Size(217, 184);
			this.lstTopics.TabIndex = 2;
			// 
			// ctlHelpIndex
			// 
			this.Controls.Add(this.lstTopics);
			this.Controls.Add(this.txtSearch);
			this.Controls.Add(this.label1);
			this.Name = "ctlHelpIndex";
			this.Size = new System.Drawing.Size(224, 240);
			this.ResumeLayout(false);

		}
		#endregion

		public void Initialize()
		{
		}
	}
}
