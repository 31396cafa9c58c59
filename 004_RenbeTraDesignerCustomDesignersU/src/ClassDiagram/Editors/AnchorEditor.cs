/*
 * Edits one end of an association, namely the anchor's title and multiplicity. LoadAnchor copies
 * an anchor into the controls and UpdateAnchor writes them back, so a caller loads first and
 * updates when finished. Multiplicity maps to four radio buttons, with int.MaxValue standing for N
 * and any other value shown in a custom text box. Typing a title also renames the group box
 * caption.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RenbeTra.ObjectModel.ClassDiagram;

namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ClassDiagram.Editors
{
	public class AnchorEditor : UserControl
	{

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rdo0;
        private System.Windows.Forms.RadioButton rdo1;
        private System.Windows.Forms.RadioButton rdoN;
        private System.Windows.Forms.RadioButton rdoCustom;
        private System.Windows.Forms.TextBox txtCustom;
        /// <summary>
        /// The arrow checkbox is created hidden, so its state comes only from LoadAnchor and not
        /// from the user.
        /// </summary>
        private System.Windows.Forms.CheckBox chkArrow;
        private System.Windows.Forms.GroupBox grpAnchor;
        private TextBox txtTitle;
        private System.ComponentModel.Container components = null;

		public AnchorEditor()
		{
			InitializeComponent();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpAnchor = new System.Windows.Forms.GroupBox();
            this.chkArrow = new System.Windows.Forms.CheckBox();
            this.txtCustom = new System.Windows.Forms.TextBox();
            this.rdo0 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.rdo1 = new System.Windows.Forms.RadioButton();
            this.rdoN = new System.Windows.Forms.RadioButton();
            this.rdoCustom = new System.Windows.Forms.RadioButton();
            this.grpAnchor.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpAnchor
            // 
            this.grpAnchor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.grpAnchor.Controls.Add(this.chkArrow);
            this.grpAnchor.Controls.Add(this.txtCustom);
            this.grpAnchor.Controls.Add(this.rdo0);
            this.grpAnchor.Controls.Add(this.label1);
            this.grpAnchor.Controls.Add(this.txtTitle);
            this.grpAnchor.Controls.Add(this.rdo1);
            this.grpAnchor.Controls.Add(this.rdoN);
            this.grpAnchor.Controls.Add(this.rdoCustom);
            this.grpAnchor.Location = new System.Drawing.Point(0, 0);
            this.grpAnchor.Name = "grpAnchor";
            this.grpAnchor.Size = new System.Drawing.Size(152, 88);
            this.grpAnchor.TabIndex = 8;
            this.grpAnchor.TabStop = false;
            this.grpAnchor.Text = "End Point";
            // 
            // chkArrow
            // 
            this.chkArrow.Location = new System.Drawing.Point(104, 13);
            this.chkArrow.Name = "chkArrow";
            this.chkArrow.Size = new System.Drawing.Size(40, 16);
            this.chkArrow.TabIndex = 4;
            this.chkArrow.Text = "-->";
            this.chkArrow.Visible = false;
            // 
            // txtCustom
            // 
            this.txtCustom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCustom.Location = new System.Drawing.Point(120, 60);
            this.txtCustom.Name = "txtCustom";
            this.txtCustom.Size = new System.Drawing.Size(24, 20);
            this.txtCustom.TabIndex = 3;
            this.txtCustom.Text = "2";
            // 
            // rdo0
            // 
            this.rdo0.Location = new System.Drawing.Point(8, 64);
            this.rdo0.Name = "rdo0";
            this.rdo0.Size = new System.Drawing.Size(32, 16);
            this.rdo0.TabIndex = 2;
            this.rdo0.Text = "0";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Title";
            // 
            // txtTitle
            // 
            this.txtTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTitle.Location = new System.Drawing.Point(8, 32);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(136, 20);
            this.txtTitle.TabIndex = 0;
            this.txtTitle.Text = "";
            this.txtTitle.TextChanged += new System.EventHandler(this.txtTitle_TextChanged);
            // 
            // rdo1
            // 
            this.rdo1.Checked = true;
            this.rdo1.Location = new System.Drawing.Point(40, 64);
            this.rdo1.Name = "rdo1";
            this.rdo1.Size = new System.Drawing.Size(32, 16);
            this.rdo1.TabIndex = 2;
            this.rdo1.TabStop = true;
            this.rdo1.Text = "1";
            // 
            // rdoN
            // 
            this.rdoN.Location = new System.Drawing.Point(72, 64);
            this.rdoN.Name = "rdoN";
            this.rdoN.Size = new System.Drawing.Size(32, 16);
            this.rdoN.TabIndex = 2;
            this.rdoN.Text = "N";
            // 
            // rdoCustom
            // 
            this.rdoCustom.Location = new System.Drawing.Point(104, 64);
            this.rdoCustom.Name = "rdoCustom";
            this.rdoCustom.Size = new System.Drawing.Size(16, 16);
            this.rdoCustom.TabIndex = 2;
            // 
            // AnchorEditor
            // 
            this.Controls.Add(this.grpAnchor);
            this.Name = "AnchorEditor";
            this.Size = new System.Drawing.Size(152, 88);
            this.grpAnchor.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Tests 0, 1 and int.MaxValue in that order; any other value, such as 3 or -1, selects the
        /// custom button and shows its digits in txtCustom. The radio buttons share one group box,
        /// so checking one clears the others.
        /// </summary>
        public void LoadAnchor (AssociationAnchor anchor)
        { 
            // Only a Directed type checks the arrow box.
            chkArrow.Checked = (anchor.Type == ClassDiagramAnchorTypeEnum.Directed);
            this.txtTitle.Text = anchor.Title;

            if (anchor.Multiplicity == 0)
                rdo0.Checked = true;
            else if (anchor.Multiplicity ==1)
                rdo1.Checked = true;    
            else if (anchor.Multiplicity == int.MaxValue)                
                rdoN.Checked = true;
            else
            {
                rdoCustom.Checked = true;    
                txtCustom.Text = anchor.Multiplicity.ToString ();
            }//end if
        }//end LoadAnchor
                    
        /// <summary>
        /// Writes the control values back into the anchor. The type is only ever set to Directed here,
        /// so clearing the checkbox never turns an arrow off.
        /// </summary>
        public void UpdateAnchor (AssociationAnchor anchor)
        { 
            anchor.Title = txtTitle.Text;
            if (chkArrow.Checked)
                anchor.Type = ClassDiagramAnchorTypeEnum.Directed;
        
            // The radio state is read in the same order LoadAnchor sets it, so loading and then
            // updating without edits keeps 0, 1 and N unchanged.
            if (rdo0.Checked)
                anchor.Multiplicity = 0;
            else if (rdo1.Checked)                
                anchor.Multiplicity = 1;
            else if (rdoN.Checked)
                anchor.Multiplicity = int.MaxValue;
            else
            {
                // If txtCustom does not parse as an int, such as "abc" or an empty box, the anchor
                // keeps its previous multiplicity.
                int multiplicity;
                if (int.TryParse (txtCustom.Text, out multiplicity))
                    anchor.Multiplicity = multiplicity;
            }//end if
        }//end UpdateAnchor

        
        /// <summary>
        /// Keeps the group caption in step with the title, so each end shows its own name.
        /// </summary>
        private void txtTitle_TextChanged(object sender, System.EventArgs e)
        {
            grpAnchor.Text = txtTitle.Text;
        }
    }//end AnchorEditor
}//end namespace Editors
