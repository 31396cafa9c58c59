/*
 * Modal dialog in which the user picks a diagram type and a name, and which then builds a Diagram
 * for the chosen type. The constructor replaces the designer defaults with a unique name from the
 * project's diagram collection and with the caller's preferred type. After ShowDialog returns OK,
 * the caller reads NewDiagram to get the new object.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using RenbeTra.ObjectModel;

namespace RenbeTra.UI
{
	public class frmDiagramSelection : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rdoUseCase;
		private System.Windows.Forms.RadioButton rdoActivity;
		private System.Windows.Forms.RadioButton rdoStateChart;
		private System.Windows.Forms.RadioButton rdoSequence;
		private System.Windows.Forms.RadioButton rdoClassDiagram;
		private System.Windows.Forms.RadioButton rdoComponent;
		private System.Windows.Forms.RadioButton rdoDeployment;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.RadioButton rdoCollaboration;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Designer setup runs first and sets a placeholder name and a checked use-case button; the
		/// next two lines then replace both.
		/// </summary>
		public frmDiagramSelection(DiagramTypeEnum defaultType)
		{
			InitializeComponent();

			this.txtName.Text = RenbeTra.Automation._Application.Project.Diagrams.GetUniqueNameForNewDiagram();
			PreselectDiagramType(defaultType);
		}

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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmDiagramSelection));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rdoUseCase = new System.Windows.Forms.RadioButton();
			this.rdoActivity = new System.Windows.Forms.RadioButton();
			this.rdoStateChart = new System.Windows.Forms.RadioButton();
			this.rdoSequence = new System.Windows.Forms.RadioButton();
			this.rdoClassDiagram = new System.Windows.Forms.RadioButton();
			this.rdoComponent = new System.Windows.Forms.RadioButton();
			this.rdoDeployment = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.rdoCollaboration = new System.Windows.Forms.RadioButton();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnOK.Location = new System.Drawing.Point(296, 312);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(376, 312);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(136, 136);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(144, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(203, 26);
			this.label1.TabIndex = 3;
			this.label1.Text = "Select diagram type";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rdoUseCase);
			this.groupBox1.Controls.Add(this.rdoActivity);
			this.groupBox1.Controls.Add(this.rdoStateChart);
			this.groupBox1.Controls.Add(this.rdoSequence);
			this.groupBox1.Controls.Add(this.rdoClassDiagram);
			this.groupBox1.Controls.Add(this.rdoComponent);
			this.groupBox1.Controls.Add(this.rdoDeployment);
			this.groupBox1.Controls.Add(this.rdoCollaboration);
			this.groupBox1.Location = new System.Drawing.Point(144, 48);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(304, 224);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Diagram Type";
			// 
			// rdoUseCase
			// 
			this.rdoUseCase.Checked = true;
			this.rdoUseCase.Location = new System.Drawing.Point(16, 24);
			this.rdoUseCase.Name = "rdoUseCase";
			this.rdoUseCase.Size = new System.Drawing.Size(264, 24);
			this.rdoUseCase.TabIndex = 5;
			this.rdoUseCase.TabStop = true;
			this.rdoUseCase.Text = "Use case diagram";
			// 
			// rdoActivity
			// 
			this.rdoActivity.Location = new System.Drawing.Point(16, 48);
			this.rdoActivity.Name = "rdoActivity";
			this.rdoActivity.Size = new System.Drawing.Size(264, 24);
			this.rdoActivity.TabIndex = 5;
			this.rdoActivity.Text = "Activity";
			// 
			// rdoStateChart
			// 
			this.rdoStateChart.Enabled = false;
			this.rdoStateChart.Location = new System.Drawing.Point(16, 72);
			this.rdoStateChart.Name = "rdoStateChart";
			this.rdoStateChart.Size = new System.Drawing.Size(264, 24);
			this.rdoStateChart.TabIndex = 5;
			this.rdoStateChart.Text = "State chart diagram";
			// 
			// rdoSequence
			// 
			this.rdoSequence.Enabled = false;
			this.rdoSequence.Location = new System.Drawing.Point(16, 96);
			this.rdoSequence.Name = "rdoSequence";
			this.rdoSequence.Size = new System.Drawing.Size(264, 24);
			this.rdoSequence.TabIndex = 5;
			this.rdoSequence.Text = "Sequence Diagram";
			// 
			// rdoClassDiagram
			// 
			this.rdoClassDiagram.Location = new System.Drawing.Point(16, 144);
			this.rdoClassDiagram.Name = "rdoClassDiagram";
			this.rdoClassDiagram.Size = new System.Drawing.Size(264, 24);
			this.rdoClassDiagram.TabIndex = 5;
			this.rdoClassDiagram.Text = "Class Diagram";
			// 
			// rdoComponent
			// 
			this.rdoComponent.Enabled = false;
			this.rdoComponent.Location = new System.Drawing.Point(16, 168);
			this.rdoComponent.Name = "rdoComponent";
			this.rdoComponent.Size = new System.Drawing.Size(264, 24);
			this.rdoComponent.TabIndex = 5;
			this.rdoComponent.Text = "Component Diagram";
			// 
			// rdoDeployment
			// 
			this.rdoDeployment.Enabled = false;
			this.rdoDeployment.Location = new System.Drawing.Point(16, 192);
			this.rdoDeployment.Name = "rdoDeployment";
			this.rdoDeployment.Size = new System.Drawing.Size(264, 24);
			this.rdoDeployment.TabIndex = 5;
			this.rdoDeployment.Text = "Deployment diagram";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 288);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(95, 17);
			this.label2.TabIndex = 5;
			this.label2.Text = "Name of diagram:";
			// 
			// txtName
			// 
			this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtName.Location = new System.Drawing.Point(112, 280);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(336, 21);
			this.txtName.TabIndex = 6;
			this.txtName.Text = "New Diagram";
			// 
			// rdoCollaboration
			// 
			this.rdoCollaboration.Location = new System.Drawing.Point(16, 120);
			this.rdoCollaboration.Name = "rdoCollaboration";
			this.rdoCollaboration.Size = new System.Drawing.Size(264, 24);
			this.rdoCollaboration.TabIndex = 5;
			this.rdoCollaboration.Text = "Collaboration";
			// 
			// frmDiagramSelection
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(464, 341);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "frmDiagramSelection";
			this.Text = "Select a diagrm type";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult before Close makes the owner's ShowDialog call return OK, which
			// is the signal for the caller to read NewDiagram.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();	
		}

		/// <summary>
		/// Each read builds a new Diagram from the text box and the checked button, passing the
		/// project's Diagrams collection. Only four types are handled, and if none of their buttons
		/// is checked the result is null.
		/// </summary>
		public Diagram NewDiagram
		{
			get
			{
				if (this.rdoActivity.Checked == true)
					return new Diagram(this.txtName.Text, DiagramTypeEnum.Activity, RenbeTra.Automation._Application.Project.Diagrams);
				else if (this.rdoClassDiagram.Checked == true)
					return new Diagram(this.txtName.Text, DiagramTypeEnum.Class, RenbeTra.Automation._Application.Project.Diagrams);
				else if (this.rdoUseCase.Checked == true)
					return new Diagram(this.txtName.Text, DiagramTypeEnum.UseCase, RenbeTra.Automation._Application.Project.Diagrams);
				else if (rdoCollaboration.Checked == true)
					return new Diagram(this.txtName.Text, DiagramTypeEnum.Collaboration, RenbeTra.Automation._Application.Project.Diagrams);
				else
					return null;
			}
		}

		private void PreselectDiagramType(DiagramTypeEnum type)
		{
			switch(type)
			{
				case DiagramTypeEnum.UseCase:
					this.rdoUseCase.Checked = true;
					break;
				case DiagramTypeEnum.Class:
					this.rdoClassDiagram.Checked = true;  
					break;
				case DiagramTypeEnum.Activity:
					this.rdoActivity.Checked = true;  
					break;
				case DiagramTypeEnum.Collaboration:
					this.rdoCollaboration.Checked = true;  
					break;

				// State chart, sequence, component and deployment have disabled buttons, so those
				// and any other value fall back to the use-case button.
				default:
					this.rdoUseCase.Checked = true;  
					break;
			}
		}
	}
}
