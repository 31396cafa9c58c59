/*
 * A balloon-style editor for one ClassMethod. LoadMethod copies the method's name, return type,
 * visibility, modifier and parameters into the controls. Name, return type, visibility and
 * modifier go back to the method only through UpdateMethod, which runs when the balloon hides or
 * Close is clicked. Parameter changes act on the method's Parameters collection at once, through a
 * modal ParameterEditor or a direct remove. The parameter buttons use _Method directly, so
 * LoadMethod must be called before they are used.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.ClassDiagram;
using Rilling.Common.UI.Forms;

namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ClassDiagram.Editors
{
	public class MethodEditor : BalloonWindow
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rdoAbstract;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton rdoInternal;
		private System.Windows.Forms.RadioButton rdoPrivate;
		private System.Windows.Forms.RadioButton rdoPublic;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboReturnType;
		private System.Windows.Forms.ListView lvwParameters;
		private System.Windows.Forms.ColumnHeader colAttributeName;
		private System.Windows.Forms.ColumnHeader colAttributeType;
		private System.Windows.Forms.Button btnAddParam;
		private System.Windows.Forms.Button btnEditParam;
		private System.Windows.Forms.Button btnDeleteParam;
		private System.Windows.Forms.ColumnHeader colAttributeMode;
		private System.Windows.Forms.RadioButton rdoProtected;
		private System.Windows.Forms.RadioButton rdoVirtual;
		private System.Windows.Forms.RadioButton rdoOverride;
		private System.Windows.Forms.RadioButton rdoNew;
		private System.Windows.Forms.RadioButton rdoNone;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Holds the method name; UpdateMethod copies its Text into the method's Name.
		/// </summary>
		private Microsoft.Ink.InkEdit inkTitle;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label label4;
		
		public MethodEditor()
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rdoOverride = new System.Windows.Forms.RadioButton();
			this.rdoVirtual = new System.Windows.Forms.RadioButton();
			this.rdoAbstract = new System.Windows.Forms.RadioButton();
			this.rdoNew = new System.Windows.Forms.RadioButton();
			this.rdoNone = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rdoInternal = new System.Windows.Forms.RadioButton();
			this.rdoPrivate = new System.Windows.Forms.RadioButton();
			this.rdoPublic = new System.Windows.Forms.RadioButton();
			this.rdoProtected = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.cboReturnType = new System.Windows.Forms.ComboBox();
			this.btnAddParam = new System.Windows.Forms.Button();
			this.lvwParameters = new System.Windows.Forms.ListView();
			this.colAttributeName = new System.Windows.Forms.ColumnHeader();
			this.colAttributeType = new System.Windows.Forms.ColumnHeader();
			this.colAttributeMode = new System.Windows.Forms.ColumnHeader();
			this.btnEditParam = new System.Windows.Forms.Button();
			this.btnDeleteParam = new System.Windows.Forms.Button();
			this.inkTitle = new Microsoft.Ink.InkEdit();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.SystemColors.Info;
			this.groupBox1.Controls.Add(this.rdoOverride);
			this.groupBox1.Controls.Add(this.rdoVirtual);
			this.groupBox1.Controls.Add(this.rdoAbstract);
			this.groupBox1.Controls.Add(this.rdoNew);
			this.groupBox1.Controls.Add(this.rdoNone);
			this.groupBox1.Location = new System.Drawing.Point(315, 80);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(88, 96);
			this.groupBox1.TabIndex = 9;
			this.groupBox1.TabStop = false;
			// 
			// rdoOverride
			// 
			this.rdoOverride.Checked = true;
			this.rdoOverride.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.rdoOverride.Location = new System.Drawing.Point(8, 40);
			this.rdoOverride.Name = "rdoOverride";
			this.rdoOverride.Size = new System.Drawing.Size(72, 16);
			this.rdoOverride.TabIndex = 15;
			this.rdoOverride.TabStop = true;
			this.rdoOverride.Text = "Override";
			// 
			// rdoVirtual
			// 
			this.rdoVirtual.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.rdoVirtual.Location = new System.Drawing.Point(8, 24);
			this.rdoVirtual.Name = "rdoVirtual";
			this.rdoVirtual.Size = new System.Drawing.Size(72, 16);
			this.rdoVirtual.TabIndex = 14;
			this.rdoVirtual.Text = "Virtual";
			// 
			// rdoAbstract
			// 
			this.rdoAbstract.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.rdoAbstract.Location = new System.Drawing.Point(8, 8);
			this.rdoAbstract.Name = "rdoAbstract";
			this.rdoAbstract.Size = new System.Drawing.Size(72, 16);
			this.rdoAbstract.TabIndex = 13;
			this.rdoAbstract.Text = "Abstract";
			// 
			// rdoNew
			// 
			this.rdoNew.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.rdoNew.Location = new System.Drawing.Point(8, 56);
			this.rdoNew.Name = "rdoNew";
			this.rdoNew.Size = new System.Drawing.Size(72, 16);
			this.rdoNew.TabIndex = 16;
			this.rdoNew.Text = "New";
			// 
			// rdoNone
			// 
			this.rdoNone.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.rdoNone.Location = new System.Drawing.Point(8, 72);
			this.rdoNone.Name = "rdoNone";
			this.rdoNone.Size = new System.Drawing.Size(72, 16);
			this.rdoNone.TabIndex = 17;
			this.rdoNone.Text = "None";
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.SystemColors.Info;
			this.groupBox2.Controls.Add(this.rdoInternal);
			this.groupBox2.Controls.Add(this.rdoPrivate);
			this.groupBox2.Controls.Add(this.rdoPublic);
			this.groupBox2.Controls.Add(this.rdoProtected);
			this.groupBox2.Location = new System.Drawing.Point(242, 24);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(160, 48);
			this.groupBox2.TabIndex = 8;
			this.groupBox2.TabStop = false;
			// 
			// rdoInternal
			// 
			this.rdoInternal.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.rdoInternal.Location = new System.Drawing.Point(80, 24);
			this.rdoInternal.Name = "rdoInternal";
			this.rdoInternal.Size = new System.Drawing.Size(72, 16);
			this.rdoInternal.TabIndex = 12;
			this.rdoInternal.Text = "Internal";
			// 
			// rdoPrivate
			// 
			this.rdoPrivate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.rdoPrivate.Location = new System.Drawing.Point(8, 24);
			this.rdoPrivate.Name = "rdoPrivate";
			this.rdoPrivate.Size = new System.Drawing.Size(72, 16);
			this.rdoPrivate.TabIndex = 10;
			this.rdoPrivate.Text = "Private";
			// 
			// rdoPublic
			// 
			this.rdoPublic.Checked = true;
			this.rdoPublic.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.rdoPublic.Location = new System.Drawing.Point(8, 8);
			this.rdoPublic.Name = "rdoPublic";
			this.rdoPublic.Size = new System.Drawing.Size(72, 16);
			this.rdoPublic.TabIndex = 9;
			this.rdoPublic.TabStop = true;
			this.rdoPublic.Text = "Public";
			// 
			// rdoProtected
			// 
			this.rdoProtected.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.rdoProtected.Location = new System.Drawing.Point(80, 8);
			this.rdoProtected.Name = "rdoProtected";
			this.rdoProtected.Size = new System.Drawing.Size(72, 16);
			this.rdoProtected.TabIndex = 11;
			this.rdoProtected.Text = "Protected";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(8, 53);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(47, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "&Returns:";
			// 
			// cboReturnType
			// 
			this.cboReturnType.Items.AddRange(new object[] {
															   "void",
															   "int",
															   "string",
															   "bool",
															   "DateTime",
															   "double",
															   "float",
															   "Currency",
															   "long",
															   ""});
			this.cboReturnType.Location = new System.Drawing.Point(56, 50);
			this.cboReturnType.Name = "cboReturnType";
			this.cboReturnType.Size = new System.Drawing.Size(176, 21);
			this.cboReturnType.TabIndex = 3;
			this.cboReturnType.Text = "void";
			// 
			// btnAddParam
			// 
			this.btnAddParam.BackColor = System.Drawing.Color.PowderBlue;
			this.btnAddParam.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnAddParam.Location = new System.Drawing.Point(80, 77);
			this.btnAddParam.Name = "btnAddParam";
			this.btnAddParam.Size = new System.Drawing.Size(56, 24);
			this.btnAddParam.TabIndex = 5;
			this.btnAddParam.Text = "&Add";
			this.btnAddParam.Click += new System.EventHandler(this.btnAddParam_Click);
			// 
			// lvwParameters
			// 
			this.lvwParameters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lvwParameters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							 this.colAttributeName,
																							 this.colAttributeType,
																							 this.colAttributeMode});
			this.lvwParameters.FullRowSelect = true;
			this.lvwParameters.GridLines = true;
			this.lvwParameters.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvwParameters.HideSelection = false;
			this.lvwParameters.Location = new System.Drawing.Point(8, 104);
			this.lvwParameters.Name = "lvwParameters";
			this.lvwParameters.Size = new System.Drawing.Size(304, 72);
			this.lvwParameters.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvwParameters.TabIndex = 18;
			this.lvwParameters.View = System.Windows.Forms.View.Details;
			this.lvwParameters.DoubleClick += new System.EventHandler(this.lvwParameters_DoubleClick);
			// 
			// colAttributeName
			// 
			this.colAttributeName.Text = "Name";
			this.colAttributeName.Width = 200;
			// 
			// colAttributeType
			// 
			this.colAttributeType.Text = "Type";
			// 
			// colAttributeMode
			// 
			this.colAttributeMode.Text = "Mode";
			// 
			// btnEditParam
			// 
			this.btnEditParam.BackColor = System.Drawing.Color.PowderBlue;
			this.btnEditParam.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnEditParam.Location = new System.Drawing.Point(136, 77);
			this.btnEditParam.Name = "btnEditParam";
			this.btnEditParam.Size = new System.Drawing.Size(56, 24);
			this.btnEditParam.TabIndex = 6;
			this.btnEditParam.Text = "&Edit";
			this.btnEditParam.Click += new System.EventHandler(this.btnEditParam_Click);
			// 
			// btnDeleteParam
			// 
			this.btnDeleteParam.BackColor = System.Drawing.Color.PowderBlue;
			this.btnDeleteParam.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnDeleteParam.Location = new System.Drawing.Point(192, 77);
			this.btnDeleteParam.Name = "btnDeleteParam";
			this.btnDeleteParam.Size = new System.Drawing.Size(56, 24);
			this.btnDeleteParam.TabIndex = 7;
			this.btnDeleteParam.Text = "&Delete";
			this.btnDeleteParam.Click += new System.EventHandler(this.btnDeleteParam_Click);
			// 
			// inkTitle
			// 
			this.inkTitle.Location = new System.Drawing.Point(56, 26);
			this.inkTitle.MaxLength = 2048;
			this.inkTitle.Name = "inkTitle";
			this.inkTitle.Size = new System.Drawing.Size(176, 24);
			this.inkTitle.TabIndex = 1;
			this.inkTitle.Text = "";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(10, 29);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "&Title:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(8, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Parameters:";
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.Color.PowderBlue;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnClose.Location = new System.Drawing.Point(256, 77);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(56, 24);
			this.btnClose.TabIndex = 8;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(160, 6);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 16);
			this.label4.TabIndex = 19;
			this.label4.Text = "Method Editor";
			// 
			// MethodEditor
			// 
			this.AnchorOffset = 380;
			this.AnchorQuadrant = Rilling.Common.UI.Forms.AnchorQuadrant.TopLeft;
			this.AnchorQuadrantBase = Rilling.Common.UI.Forms.AnchorQuadrant.TopLeft;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(408, 200);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.btnAddParam);
			this.Controls.Add(this.inkTitle);
			this.Controls.Add(this.btnEditParam);
			this.Controls.Add(this.btnDeleteParam);
			this.Controls.Add(this.cboReturnType);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.lvwParameters);
			this.Controls.Add(this.btnClose);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "MethodEditor";
			this.Load += new System.EventHandler(this.MethodEditor_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Set by LoadMethod; while it is null, UpdateMethod does nothing.
		/// </summary>
		ClassMethod _Method;
		public void LoadMethod(ClassMethod method)
		{
			_Method = method; 
			inkTitle.Text = method.Name;
			cboReturnType.Text = method.ReturnType; 
			// Setting these properties checks the matching radio button, and the other buttons in
			// the same group box clear themselves. A value no case matches keeps the current
			// selection, which starts as Public and Override.
			_Visibility = method.Visibility; 
			_Modifier = method.Modifier; 
			LoadParameters();
		}
		void LoadParameters()
		{
			// Clearing first lets EditSelectedParameter call this again without duplicating rows.
			lvwParameters.Items.Clear();
			foreach(ClassMethodParameter param in _Method.Parameters)
				AddMethodParameterInList(param);
		}
		void AddMethodParameterInList(ClassMethodParameter param)
		{
			MethodParameterItem item = new MethodParameterItem(param);
			lvwParameters.Items.Add(item);
		}
		ClassMethodVisibilityEnum _Visibility 
		{
			get
			{
				// Checked in order, with Internal returned when none of the other three buttons is
				// checked.
				if (rdoPrivate.Checked) return ClassMethodVisibilityEnum.Private; 
				if (rdoProtected.Checked) return ClassMethodVisibilityEnum.Protected; 
				if (rdoPublic.Checked) return ClassMethodVisibilityEnum.Public;
				return ClassMethodVisibilityEnum.Internal;
			}
			set
			{
				switch (value)
				{
					case ClassMethodVisibilityEnum.Internal:
						rdoInternal.Checked = true;
						break;
					case ClassMethodVisibilityEnum.Private:
						rdoPrivate.Checked = true;
						break;
					case ClassMethodVisibilityEnum.Protected:
						rdoProtected.Checked = true;
						break;
					case ClassMethodVisibilityEnum.Public:
						rdoPublic.Checked = true;
						break;
				}
			}
		}
		ClassMethodModifierEnum _Modifier 
		{
			get
			{
				// Same pattern, with None as the fallback when no other modifier button is
				// checked.
				if (rdoAbstract.Checked) return ClassMethodModifierEnum.Abstract; 
				if (rdoVirtual.Checked) return ClassMethodModifierEnum.Virtual; 
				if (rdoNew.Checked) return ClassMethodModifierEnum.New;
				if (rdoOverride.Checked) return ClassMethodModifierEnum.Override;
				return ClassMethodModifierEnum.None;
			}
			set
			{
				switch (value)
				{
					case ClassMethodModifierEnum.Abstract:
						rdoAbstract.Checked = true;
						break;
					case ClassMethodModifierEnum.New:
						rdoNew.Checked = true;
						break;
					case ClassMethodModifierEnum.None:
						rdoNone.Checked = true;
						break;
					case ClassMethodModifierEnum.Override:
						rdoOverride.Checked = true;
						break;
					case ClassMethodModifierEnum.Virtual:
						rdoVirtual.Checked = true;
						break;
				}
			}
		}

		void UpdateMethod()
		{
			if (_Method == null)
				return; 

			// The change description is built before Name is overwritten, so it uses the old name,
			// e.g. "Method Foo changed" when renaming Foo to Bar.
			_Method.BeginUpdate("Method " + _Method.Name + " changed");
			_Method.Name = inkTitle.Text;
			_Method.Visibility = _Visibility;
			_Method.Modifier = _Modifier; 
			_Method.ReturnType = cboReturnType.Text;
			_Method.EndUpdate();
		}

		private void MethodEditor_Load(object sender, System.EventArgs e)
		{
			inkTitle.Focus();
		}

		protected override void OnHide()
		{
			// Writes the edits back when the balloon hides, even if Close was never pressed.
			UpdateMethod();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			UpdateMethod();
			this.Close();
		}
		#region method parameter management


		private void btnAddParam_Click(object sender, System.EventArgs e)
		{
			AddNewParameter();
		}
		void AddNewParameter()
		{
			// The new parameter goes into the collection only after the editor returns, at the Add
			// below.
			ClassMethodParameter newParam = _Method.Parameters.New();
			ShowMethodParameterEditor(newParam);
			// A parameter left with an empty name is dropped, so dismissing the editor without
			// naming it adds nothing.
			if (newParam.Name.Length > 0)
			{
				_Method.Parameters.Add(newParam);
				AddMethodParameterInList(newParam);
			}
		}
		void ShowMethodParameterEditor(ClassMethodParameter methodParameter)
		{
			using (ParameterEditor editor = new ParameterEditor())
			{
				// The add button anchors the editor for both adding and editing.
				editor.TargetControl = this.btnAddParam;
				editor.LoadParameter(methodParameter);
				// Translate the center point of the add button to screen coordinates:
				Point location = this.btnAddParam.Location;
				location.Offset(this.btnAddParam.Width/2, this.btnAddParam.Height/2);
				// Example: the button sits at (80,77) and is 56x24, so the offset gives client
				// point (108,89), then converted to screen coordinates for the editor's Location.
				location = this.PointToScreen(location);
				editor.Location = location;
				editor.ShowDialog(this);
			}
		}
		

		private void btnEditParam_Click(object sender, System.EventArgs e)
		{
			EditSelectedParameter();
		}
		ClassMethodParameter _SelectedMethodParameter
		{
			get
			{
				// Only the first selected row is used; with no selection the result is null.
				if (lvwParameters.SelectedItems.Count > 0)
					return (lvwParameters.SelectedItems[0] as MethodParameterItem).MethodParameter;
				else
					return null;
			}
		}
		void DeleteSelectedMethodParameters()
		{
			foreach (MethodParameterItem sel in lvwParameters.SelectedItems)
			{
				if (sel.Selected)
				{
					// Removes the parameter from both the model and the list, so the two stay in
					// step.
					_Method.Parameters.Remove(sel.MethodParameter);
					lvwParameters.Items.Remove(sel);
				}
			}
		}
		private void btnDeleteParam_Click(object sender, System.EventArgs e)
		{
			DeleteSelectedMethodParameters();
		}
		/// <summary>
		/// List row bound to one parameter; its three texts follow the Name, Type and Mode column
		/// order.
		/// </summary>
		class MethodParameterItem : ListViewItem
		{
			public ClassMethodParameter MethodParameter;
			public MethodParameterItem(ClassMethodParameter parameter): base(new string[] 
				{
					parameter.Name, parameter.ReturnType, parameter.Mode.ToString()
				} 
					
				)
			{
				// Subscribing keeps the row text current when the parameter changes elsewhere.
				parameter.OnChange += new ItemChangeHandler(Method_OnChange);
				MethodParameter = parameter;
			}
			private void Method_OnChange(ItemBase item, string changeType)
			{
				// The handler compares the sender with its own parameter, so a change to any other
				// item leaves this row alone.
				if (item == MethodParameter)
				{
					this.Text = MethodParameter.Name;
					// SubItems[1] and [2] are the Type and Mode columns; index 0 is the Name, set
					// through Text.
					SubItems[1].Text = MethodParameter.ReturnType;
					SubItems[2].Text = MethodParameter.Mode.ToString();
				}
			}
		}

		private void lvwParameters_DoubleClick(object sender, System.EventArgs e)
		{
			EditSelectedParameter();
		}
		void EditSelectedParameter()
		{
			ShowMethodParameterEditor(_SelectedMethodParameter);
			// Rebuilding the list shows the edited values and reapplies the ascending sort.
			LoadParameters();
		}
		#endregion
	}
}
