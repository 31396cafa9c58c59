/*
 * Edits a method parameter in a balloon window. LoadParameter copies the parameter's name, type
 * and mode into the name box, the type combo box and the three radio buttons. The OK click runs
 * UpdateParameter, which copies them back and raises the parameter's change notice. Both buttons
 * close the window through their DialogResult, so Cancel leaves the parameter untouched.
 * LoadParameter must run before the window is shown for the fields to hold the parameter's values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RenbeTra.ObjectModel.ClassDiagram;
using Rilling.Common.UI.Forms;

namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ClassDiagram.Editors
{
	/// <summary>
	/// Modal balloon that edits one ClassMethodParameter: its name, type and mode. The values are
	/// written back only when OK is pressed.
	/// </summary>
	public class ParameterEditor : BalloonWindow
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private Microsoft.Ink.InkEdit inkName;
		private System.Windows.Forms.ComboBox cboType;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rdoIn;
		private System.Windows.Forms.RadioButton rdoOut;
		private System.Windows.Forms.RadioButton rdoRef;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.IContainer components = null;

		public ParameterEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				// InitializeComponent never assigns components, so it stays null here and is
				// skipped.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.inkName = new Microsoft.Ink.InkEdit();
			this.cboType = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rdoIn = new System.Windows.Forms.RadioButton();
			this.rdoOut = new System.Windows.Forms.RadioButton();
			this.rdoRef = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(8, 6);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(112, 16);
			this.label4.TabIndex = 10;
			this.label4.Text = "Parameter Editor";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(8, 29);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(38, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "&Name:";
			// 
			// inkName
			// 
			this.inkName.Location = new System.Drawing.Point(56, 26);
			this.inkName.MaxLength = 2048;
			this.inkName.Multiline = false;
			this.inkName.Name = "inkName";
			this.inkName.Size = new System.Drawing.Size(176, 24);
			this.inkName.TabIndex = 1;
			this.inkName.Text = "";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(8, 57);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(34, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "&Type:";
			// 
			// cboType
			// 
			this.cboType.Items.AddRange(new object[] {
														 "int",
														 "string",
														 "bool",
														 "DateTime",
														 "double",
														 "float",
														 "Currency",
														 "long"});
			this.cboType.Location = new System.Drawing.Point(56, 54);
			this.cboType.Name = "cboType";
			this.cboType.Size = new System.Drawing.Size(176, 21);
			this.cboType.TabIndex = 3;
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.SystemColors.Info;
			this.groupBox1.Controls.Add(this.rdoIn);
			this.groupBox1.Controls.Add(this.rdoOut);
			this.groupBox1.Controls.Add(this.rdoRef);
			this.groupBox1.Location = new System.Drawing.Point(8, 80);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(224, 40);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Mode";
			// 
			// rdoIn
			// 
			this.rdoIn.Checked = true;
			this.rdoIn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.rdoIn.Location = new System.Drawing.Point(8, 16);
			this.rdoIn.Name = "rdoIn";
			this.rdoIn.Size = new System.Drawing.Size(64, 16);
			this.rdoIn.TabIndex = 5;
			this.rdoIn.TabStop = true;
			this.rdoIn.Text = "In";
			// 
			// rdoOut
			// 
			this.rdoOut.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.rdoOut.Location = new System.Drawing.Point(80, 16);
			this.rdoOut.Name = "rdoOut";
			this.rdoOut.Size = new System.Drawing.Size(64, 16);
			this.rdoOut.TabIndex = 6;
			this.rdoOut.Text = "Out";
			// 
			// rdoRef
			// 
			this.rdoRef.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.rdoRef.Location = new System.Drawing.Point(152, 16);
			this.rdoRef.Name = "rdoRef";
			this.rdoRef.Size = new System.Drawing.Size(64, 16);
			this.rdoRef.TabIndex = 7;
			this.rdoRef.Text = "Ref";
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.PowderBlue;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnOK.Location = new System.Drawing.Point(120, 128);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(56, 24);
			this.btnOK.TabIndex = 8;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.PowderBlue;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCancel.Location = new System.Drawing.Point(176, 128);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(56, 24);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "&Cancel";
			// 
			// ParameterEditor
			// 
			this.AcceptButton = this.btnOK;
			this.AnchorQuadrant = Rilling.Common.UI.Forms.AnchorQuadrant.TopLeft;
			this.AnchorQuadrantBase = Rilling.Common.UI.Forms.AnchorQuadrant.TopLeft;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(240, 160);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.inkName);
			this.Controls.Add(this.cboType);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "ParameterEditor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private Control _TargetControl;
		/// <summary>
		/// The control the balloon is opened from.
		/// </summary>
		public Control TargetControl
		{
			get { return _TargetControl; }
			set { _TargetControl = value; }
		}

		/// <summary>
		/// Stays null when no parameter is loaded; then OK writes nothing back.
		/// </summary>
		ClassMethodParameter _Parameter;
		public void LoadParameter(ClassMethodParameter parameter)
		{
			// Assigned before the null check, so loading null also drops a parameter loaded
			// earlier.
			_Parameter = parameter;
			if (parameter == null)
				return;
			inkName.Text = parameter.Name;
			// The combo box accepts typed text, so a type outside its eight items is kept as
			// typed.
			cboType.Text = parameter.ReturnType;
			_Mode = parameter.Mode;
		}

		/// <summary>
		/// The radio buttons are the only storage for the mode; reading and writing go straight to
		/// them.
		/// </summary>
		ParameterModeEnum _Mode
		{
			get
			{
				// In is the result when neither Out nor Ref is checked.
				if (rdoOut.Checked) return ParameterModeEnum.Out;
				if (rdoRef.Checked) return ParameterModeEnum.Ref;
				return ParameterModeEnum.In;
			}
			set
			{
				switch (value)
				{
					case ParameterModeEnum.In:
						rdoIn.Checked = true;
						break;
					case ParameterModeEnum.Out:
						rdoOut.Checked = true;
						break;
					case ParameterModeEnum.Ref:
						rdoRef.Checked = true;
						break;
				}
			}
		}

		/// <summary>
		/// The change notice lets a parameter row in the MethodEditor follow the new values.
		/// </summary>
		void UpdateParameter()
		{
			if (_Parameter == null)
				return;

			_Parameter.Name = inkName.Text;
			_Parameter.ReturnType = cboType.Text;
			_Parameter.Mode = _Mode;
			// Built after Name is set, so it carries the new name: a name of count gives
			// "Parameter count changed".
			_Parameter.NotifyChange("Parameter " + _Parameter.Name + " changed");
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The button's DialogResult closes the dialog after the values are written.
			UpdateParameter();
		}
	}
}
