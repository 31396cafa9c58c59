/*
 * Shows a fixed About dialog whose OK button is both the accept and the cancel button, so Enter
 * and Escape also close it.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RenbeTra.Automation.UI
{
	/// <summary>
	/// The Help > About box: product name, version and an OK button.
	/// </summary>
	public class AboutForm : Form
	{
		private const string PRODUCT_NAME = "RenbeTra Beta 1";

		private Label lblProduct;
		private Label lblVersion;
		private Label lblDescription;
		private Button btnOK;

		public AboutForm()
		{
			InitializeComponent();
			// Set after InitializeComponent, which leaves this label empty.
			lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
		}

		private void InitializeComponent()
		{
			this.lblProduct = new Label();
			this.lblVersion = new Label();
			this.lblDescription = new Label();
			this.btnOK = new Button();
			this.SuspendLayout();
			// 
			// lblProduct
			// 
			this.lblProduct.AutoSize = true;
			this.lblProduct.Font = new Font("Tahoma", 14.25F, FontStyle.Bold);
			this.lblProduct.Location = new Point(16, 16);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Text = PRODUCT_NAME;
			// 
			// lblVersion
			// 
			this.lblVersion.AutoSize = true;
			this.lblVersion.Location = new Point(18, 52);
			this.lblVersion.Name = "lblVersion";
			// 
			// lblDescription
			// 
			this.lblDescription.AutoSize = true;
			this.lblDescription.Location = new Point(18, 76);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Text = "UML diagrams drawn with the mouse or the pen.";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(232, 112);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.Text = "OK";
			// 
			// AboutForm
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnOK;
			this.ClientSize = new Size(320, 148);
			this.Controls.Add(this.lblProduct);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.btnOK);
			this.Font = new Font("Tahoma", 8.25F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "About " + PRODUCT_NAME;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
