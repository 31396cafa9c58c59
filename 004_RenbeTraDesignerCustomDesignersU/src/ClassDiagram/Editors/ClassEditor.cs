using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RenbeTra.Designer.Component.Editors;
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.ClassDiagram;

namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ClassDiagram.Editors
{
	/// <summary>
	/// Edits a class or interface symbol: its title, its methods (each one in a MethodEditor) and
	/// its properties. Every edit goes into the shape at once and is announced with a change
	/// notice, so the designer redraws.
	/// </summary>
	public class ClassEditor : EditorBase
	{
		private System.Windows.Forms.Label lblMethods;
		private System.Windows.Forms.ListBox lstMethods;
		private System.Windows.Forms.Button btnAddMethod;
		private System.Windows.Forms.Button btnEditMethod;
		private System.Windows.Forms.Button btnDeleteMethod;
		private System.Windows.Forms.Label lblProperties;
		private System.Windows.Forms.ListBox lstProperties;
		private Microsoft.Ink.InkEdit inkPropertyName;
		private System.Windows.Forms.ComboBox cboPropertyType;
		private System.Windows.Forms.CheckBox chkGet;
		private System.Windows.Forms.CheckBox chkSet;
		private System.Windows.Forms.Button btnAddProperty;
		private System.Windows.Forms.Button btnUpdateProperty;
		private System.Windows.Forms.Button btnDeleteProperty;

		/// <summary>
		/// Throws InvalidCastException if the editor is bound to a shape that is neither a
		/// ClassSymbol nor an InterfaceSymbol.
		/// </summary>
		private MethodCollection _Methods
		{
			get
			{
				if (_Shape is InterfaceSymbol)
					return ((InterfaceSymbol)_Shape).Methods;
				return ((ClassSymbol)_Shape).Methods;
			}
		}

		private PropertyCollection _Properties
		{
			get
			{
				if (_Shape is InterfaceSymbol)
					return ((InterfaceSymbol)_Shape).Properties;
				return ((ClassSymbol)_Shape).Properties;
			}
		}

		/// <summary>
		/// The open method editor and its method; a new method is added only when its editor
		/// closes with a name.
		/// </summary>
		private MethodEditor _MethodEditor;
		private ClassMethod _EditedMethod;
		private bool _IsNewMethod;

		private System.ComponentModel.IContainer components = null;
		
		public ClassEditor()
		{
			InitializeComponent();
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

		public override void SetShape(Shape shape)
		{
			base.SetShape(shape);
			LoadMembers();
		}

		protected override void ShapeChanged(string changeType)
		{
			base.ShapeChanged(changeType);
			LoadMembers();
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblMethods = new System.Windows.Forms.Label();
			this.lstMethods = new System.Windows.Forms.ListBox();
			this.btnAddMethod = new System.Windows.Forms.Button();
			this.btnEditMethod = new System.Windows.Forms.Button();
			this.btnDeleteMethod = new System.Windows.Forms.Button();
			this.lblProperties = new System.Windows.Forms.Label();
			this.lstProperties = new System.Windows.Forms.ListBox();
			this.inkPropertyName = new Microsoft.Ink.InkEdit();
			this.cboPropertyType = new System.Windows.Forms.ComboBox();
			this.chkGet = new System.Windows.Forms.CheckBox();
			this.chkSet = new System.Windows.Forms.CheckBox();
			this.btnAddProperty = new System.Windows.Forms.Button();
			this.btnUpdateProperty = new System.Windows.Forms.Button();
			this.btnDeleteProperty = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// inkTitle
			// 
			this.inkTitle.Name = "inkTitle";
			// 
			// lblMethods
			// 
			this.lblMethods.AutoSize = true;
			this.lblMethods.BackColor = System.Drawing.Color.Transparent;
			this.lblMethods.Location = new System.Drawing.Point(8, 96);
			this.lblMethods.Name = "lblMethods";
			this.lblMethods.Size = new System.Drawing.Size(50, 16);
			this.lblMethods.TabIndex = 6;
			this.lblMethods.Text = "Methods:";
			// 
			// lstMethods
			// 
			this.lstMethods.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lstMethods.IntegralHeight = false;
			this.lstMethods.Location = new System.Drawing.Point(8, 112);
			this.lstMethods.Name = "lstMethods";
			this.lstMethods.Size = new System.Drawing.Size(224, 56);
			this.lstMethods.TabIndex = 7;
			this.lstMethods.DoubleClick += new System.EventHandler(this.lstMethods_DoubleClick);
			// 
			// btnAddMethod
			// 
			this.btnAddMethod.BackColor = System.Drawing.Color.White;
			this.btnAddMethod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAddMethod.Location = new System.Drawing.Point(8, 172);
			this.btnAddMethod.Name = "btnAddMethod";
			this.btnAddMethod.Size = new System.Drawing.Size(56, 24);
			this.btnAddMethod.TabIndex = 8;
			this.btnAddMethod.Text = "&Add";
			this.btnAddMethod.Click += new System.EventHandler(this.btnAddMethod_Click);
			// 
			// btnEditMethod
			// 
			this.btnEditMethod.BackColor = System.Drawing.Color.White;
			this.btnEditMethod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnEditMethod.Location = new System.Drawing.Point(64, 172);
			this.btnEditMethod.Name = "btnEditMethod";
			this.btnEditMethod.Size = new System.Drawing.Size(56, 24);
			this.btnEditMethod.TabIndex = 9;
			this.btnEditMethod.Text = "&Edit";
			this.btnEditMethod.Click += new System.EventHandler(this.btnEditMethod_Click);
			// 
			// btnDeleteMethod
			// 
			this.btnDeleteMethod.BackColor = System.Drawing.Color.White;
			this.btnDeleteMethod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDeleteMethod.Location = new System.Drawing.Point(120, 172);
			this.btnDeleteMethod.Name = "btnDeleteMethod";
			this.btnDeleteMethod.Size = new System.Drawing.Size(56, 24);
			this.btnDeleteMethod.TabIndex = 10;
			this.btnDeleteMethod.Text = "&Delete";
			this.btnDeleteMethod.Click += new System.EventHandler(this.btnDeleteMethod_Click);
			// 
			// lblProperties
			// 
			this.lblProperties.AutoSize = true;
			this.lblProperties.BackColor = System.Drawing.Color.Transparent;
			this.lblProperties.Location = new System.Drawing.Point(8, 204);
			this.lblProperties.Name = "lblProperties";
			this.lblProperties.Size = new System.Drawing.Size(60, 16);
			this.lblProperties.TabIndex = 11;
			this.lblProperties.Text = "Properties:";
			// 
			// lstProperties
			// 
			this.lstProperties.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lstProperties.IntegralHeight = false;
			this.lstProperties.Location = new System.Drawing.Point(8, 220);
			this.lstProperties.Name = "lstProperties";
			this.lstProperties.Size = new System.Drawing.Size(224, 56);
			this.lstProperties.TabIndex = 12;
			this.lstProperties.SelectedIndexChanged += new System.EventHandler(this.lstProperties_SelectedIndexChanged);
			// 
			// inkPropertyName
			// 
			this.inkPropertyName.Location = new System.Drawing.Point(8, 282);
			this.inkPropertyName.MaxLength = 2048;
			this.inkPropertyName.Multiline = false;
			this.inkPropertyName.Name = "inkPropertyName";
			this.inkPropertyName.Size = new System.Drawing.Size(120, 24);
			this.inkPropertyName.TabIndex = 13;
			this.inkPropertyName.Text = "";
			this.inkPropertyName.Enter += new System.EventHandler(this.inkPropertyName_Enter);
			// 
			// cboPropertyType
			// 
			this.cboPropertyType.Items.AddRange(new object[] {
																 "int",
																 "string",
																 "bool",
																 "DateTime",
																 "double",
																 "float",
																 "Currency",
																 "long"});
			this.cboPropertyType.Location = new System.Drawing.Point(132, 282);
			this.cboPropertyType.Name = "cboPropertyType";
			this.cboPropertyType.Size = new System.Drawing.Size(100, 21);
			this.cboPropertyType.TabIndex = 14;
			this.cboPropertyType.Text = "int";
			// 
			// chkGet
			// 
			this.chkGet.BackColor = System.Drawing.Color.Transparent;
			this.chkGet.Location = new System.Drawing.Point(8, 312);
			this.chkGet.Name = "chkGet";
			this.chkGet.Size = new System.Drawing.Size(48, 16);
			this.chkGet.TabIndex = 15;
			this.chkGet.Text = "get";
			// 
			// chkSet
			// 
			this.chkSet.BackColor = System.Drawing.Color.Transparent;
			this.chkSet.Location = new System.Drawing.Point(56, 312);
			this.chkSet.Name = "chkSet";
			this.chkSet.Size = new System.Drawing.Size(48, 16);
			this.chkSet.TabIndex = 16;
			this.chkSet.Text = "set";
			// 
			// btnAddProperty
			// 
			this.btnAddProperty.BackColor = System.Drawing.Color.White;
			this.btnAddProperty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAddProperty.Location = new System.Drawing.Point(8, 334);
			this.btnAddProperty.Name = "btnAddProperty";
			this.btnAddProperty.Size = new System.Drawing.Size(56, 24);
			this.btnAddProperty.TabIndex = 17;
			this.btnAddProperty.Text = "Add";
			this.btnAddProperty.Click += new System.EventHandler(this.btnAddProperty_Click);
			// 
			// btnUpdateProperty
			// 
			this.btnUpdateProperty.BackColor = System.Drawing.Color.White;
			this.btnUpdateProperty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnUpdateProperty.Location = new System.Drawing.Point(64, 334);
			this.btnUpdateProperty.Name = "btnUpdateProperty";
			this.btnUpdateProperty.Size = new System.Drawing.Size(56, 24);
			this.btnUpdateProperty.TabIndex = 18;
			this.btnUpdateProperty.Text = "&Update";
			this.btnUpdateProperty.Click += new System.EventHandler(this.btnUpdateProperty_Click);
			// 
			// btnDeleteProperty
			// 
			this.btnDeleteProperty.BackColor = System.Drawing.Color.White;
			this.btnDeleteProperty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDeleteProperty.Location = new System.Drawing.Point(120, 334);
			this.btnDeleteProperty.Name = "btnDeleteProperty";
			this.btnDeleteProperty.Size = new System.Drawing.Size(56, 24);
			this.btnDeleteProperty.TabIndex = 19;
			this.btnDeleteProperty.Text = "Remove";
			this.btnDeleteProperty.Click += new System.EventHandler(this.btnDeleteProperty_Click);
			// 
			// ClassEditor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(240, 366);
			this.Controls.Add(this.lblMethods);
			this.Controls.Add(this.lstMethods);
			this.Controls.Add(this.btnAddMethod);
			this.Controls.Add(this.btnEditMethod);
			this.Controls.Add(this.btnDeleteMethod);
			this.Controls.Add(this.lblProperties);
			this.Controls.Add(this.lstProperties);
			this.Controls.Add(this.inkPropertyName);
			this.Controls.Add(this.cboPropertyType);
			this.Controls.Add(this.chkGet);
			this.Controls.Add(this.chkSet);
			this.Controls.Add(this.btnAddProperty);
			this.Controls.Add(this.btnUpdateProperty);
			this.Controls.Add(this.btnDeleteProperty);
			this.Name = "ClassEditor";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Lists hold the model items themselves and show their signature lines; they are
		/// rebuilt after every change of the shape.
		/// </summary>
		private void LoadMembers()
		{
			lstMethods.Items.Clear();
			foreach (ClassMethod method in _Methods)
				lstMethods.Items.Add(method);

			lstProperties.Items.Clear();
			foreach (ClassProperty property in _Properties)
				lstProperties.Items.Add(property);
		}

		#region method management

		private void btnAddMethod_Click(object sender, System.EventArgs e)
		{
			AddNewMethod();
		}

		/// <summary>
		/// The new method starts without a name and returning void; it joins the symbol when its
		/// editor closes with a name, so leaving the name blank discards it.
		/// </summary>
		private void AddNewMethod()
		{
			ClassMethod method = _Methods.New();
			method.Name = string.Empty;
			method.ReturnType = "void";
			ShowMethodEditor(method, true);
		}

		private void btnEditMethod_Click(object sender, System.EventArgs e)
		{
			EditSelectedMethod();
		}

		private void lstMethods_DoubleClick(object sender, System.EventArgs e)
		{
			EditSelectedMethod();
		}

		private void EditSelectedMethod()
		{
			ClassMethod method = lstMethods.SelectedItem as ClassMethod;
			if (method != null)
				ShowMethodEditor(method, false);
		}

		/// <summary>
		/// Opens the MethodEditor pointing at the centre of the Add button. It is owned by this
		/// editor, so this editor stays open while the method is edited. Only one method is
		/// edited at a time; a second request brings the open editor forward.
		/// </summary>
		private void ShowMethodEditor(ClassMethod method, bool isNew)
		{
			if (_MethodEditor != null)
			{
				_MethodEditor.Activate();
				return;
			}
			_EditedMethod = method;
			_IsNewMethod = isNew;
			_MethodEditor = new MethodEditor();
			_MethodEditor.LoadMethod(method);
			_MethodEditor.Closed += new EventHandler(MethodEditor_Closed);

			Point location = this.btnAddMethod.Location;
			location.Offset(this.btnAddMethod.Width/2, this.btnAddMethod.Height/2);
			location = this.PointToScreen(location);
			this.AddOwnedForm(_MethodEditor);
			_MethodEditor.Show(location);
		}

		/// <summary>
		/// The MethodEditor has written the method back when it closed. Nothing is done when this
		/// editor has already been terminated.
		/// </summary>
		private void MethodEditor_Closed(object sender, System.EventArgs e)
		{
			_MethodEditor = null;
			if (_Shape == null)
				return;
			if (_IsNewMethod && _EditedMethod.Name.Length > 0)
				_Methods.Add(_EditedMethod);
			_EditedMethod = null;
			_Shape.NotifyChange("Methods");
			this.Activate();
		}

		private void btnDeleteMethod_Click(object sender, System.EventArgs e)
		{
			ClassMethod method = lstMethods.SelectedItem as ClassMethod;
			if (method == null)
				return;
			_Methods.Remove(method);
			_Shape.NotifyChange("Methods");
		}

		#endregion

		#region property management

		/// <summary>
		/// Shows the selected property in the entry fields, ready to be changed with Update.
		/// </summary>
		private void lstProperties_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ClassProperty property = lstProperties.SelectedItem as ClassProperty;
			if (property == null)
				return;
			inkPropertyName.Text = property.Name;
			cboPropertyType.Text = property.ReturnType;
			chkGet.Checked = property.IsGet;
			chkSet.Checked = property.IsSet;
		}

		private void inkPropertyName_Enter(object sender, System.EventArgs e)
		{
			AttachInputPanel(inkPropertyName, false);
		}

		/// <summary>
		/// Without get and set the property is listed as a field. A blank name adds nothing.
		/// </summary>
		private void btnAddProperty_Click(object sender, System.EventArgs e)
		{
			if (inkPropertyName.Text.Trim().Length == 0)
				return;
			ClassProperty property = _Properties.New();
			WriteProperty(property);
			_Properties.Add(property);
			_Shape.NotifyChange("Properties");
		}

		private void btnUpdateProperty_Click(object sender, System.EventArgs e)
		{
			ClassProperty property = lstProperties.SelectedItem as ClassProperty;
			if (property == null || inkPropertyName.Text.Trim().Length == 0)
				return;
			WriteProperty(property);
			_Shape.NotifyChange("Properties");
		}

		private void btnDeleteProperty_Click(object sender, System.EventArgs e)
		{
			ClassProperty property = lstProperties.SelectedItem as ClassProperty;
			if (property == null)
				return;
			_Properties.Remove(property);
			_Shape.NotifyChange("Properties");
		}

		private void WriteProperty(ClassProperty property)
		{
			property.Name = inkPropertyName.Text;
			property.ReturnType = cboPropertyType.Text;
			property.IsGet = chkGet.Checked;
			property.IsSet = chkSet.Checked;
		}

		#endregion
	}
}
