/*
 * Hosts a docked ListView in details view with check boxes, a narrow priority column and a
 * description column, all built by the designer code; nothing here adds rows.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace RenbeTra.UI
{
	public class ctlTaskList : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ListView lvwTasks;
		private System.Windows.Forms.ColumnHeader headerDescription;
		private System.Windows.Forms.ColumnHeader headerPriority;

		private System.ComponentModel.Container components = null;

		public ctlTaskList()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is never assigned in InitializeComponent, so it stays null, the check
			// skips it, and only base.Dispose runs.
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
			this.lvwTasks = new System.Windows.Forms.ListView();
			this.headerPriority = new System.Windows.Forms.ColumnHeader();
			this.headerDescription = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// lvwTasks
			// 
			this.lvwTasks.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvwTasks.CheckBoxes = true;
			this.lvwTasks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.headerPriority,
																					   this.headerDescription});
			this.lvwTasks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvwTasks.FullRowSelect = true;
			this.lvwTasks.GridLines = true;
			this.lvwTasks.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvwTasks.HoverSelection = true;
			this.lvwTasks.Location = new System.Drawing.Point(0, 0);
			this.lvwTasks.Name = "lvwTasks";
			this.lvwTasks.Size = new System.Drawing.Size(448, 96);
			this.lvwTasks.TabIndex = 0;
			this.lvwTasks.View = System.Windows.Forms.View.Details;
			// 
			// headerPriority
			// 
			this.headerPriority.Text = "!";
			this.headerPriority.Width = 15;
			// 
			// headerDescription
			// 
			this.headerDescription.Text = "Description";
			this.headerDescription.Width = 300;
			// 
			// ctlTaskList
			// 
			this.Controls.Add(this.lvwTasks);
			this.Name = "ctlTaskList";
			this.Size = new System.Drawing.Size(448, 96);
			this.ResumeLayout(false);
		}
		#endregion

		#region Utility

		public void Initialize()
		{

		}

		#endregion
	}
}
