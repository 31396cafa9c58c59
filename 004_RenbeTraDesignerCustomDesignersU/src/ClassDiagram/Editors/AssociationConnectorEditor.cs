/*
 * A dialog that edits an association connector's title and, through two anchor editors, its start
 * and end anchors. SetShape casts the shape and loads it, which stores the connector for later
 * use. Clicking Close writes the title and both anchors back, raises an "Updated" change notice
 * and then calls Terminate. The inkTitle box is not declared here and comes from EditorBase.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RenbeTra.Designer.Component.Editors;
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.ClassDiagram;

namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.ClassDiagram.Editors
{
	public class AssociationConnectorEditor : EditorBase
	{

		private AnchorEditor startAnchor;
		private AnchorEditor endAnchor;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// LoadConnector sets this and UpdateConnector reads it, so Close must not be reached
		/// before a connector has been loaded, or this is null.
		/// </summary>
		private AssociationConnector _Connector;

		public AssociationConnectorEditor()
		{ 
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		} //end AssociationConnectorEditor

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
				}//end if
			}//end if
			base.Dispose( disposing );
		} //end Dispose
			
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.startAnchor = new AnchorEditor();
            this.endAnchor = new AnchorEditor();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // inkTitle
            // 
            this.inkTitle.Name = "inkTitle";
            // 
            // startAnchor
            // 
            this.startAnchor.Location = new System.Drawing.Point(8, 96);
            this.startAnchor.Name = "startAnchor";
            this.startAnchor.Size = new System.Drawing.Size(152, 88);
            this.startAnchor.TabIndex = 7;
            // 
            // endAnchor
            // 
            this.endAnchor.Location = new System.Drawing.Point(168, 96);
            this.endAnchor.Name = "endAnchor";
            this.endAnchor.Size = new System.Drawing.Size(152, 88);
            this.endAnchor.TabIndex = 7;
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(272, 56);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(48, 24);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // AssociationConnectorEditor
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(328, 192);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.startAnchor);
            this.Controls.Add(this.endAnchor);
            this.Name = "AssociationConnectorEditor";
            this.Controls.SetChildIndex(this.endAnchor, 0);
            this.Controls.SetChildIndex(this.startAnchor, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// The base call runs first; the cast then throws InvalidCastException for any shape that
        /// is not an AssociationConnector.
        /// </summary>
        public override void SetShape(Shape shape)
        {
            base.SetShape (shape);

            LoadConnector ((AssociationConnector) shape);
        }//end SetShape

        /// <summary>
        /// The title is filled before the anchors are cast, so a connector whose anchors are not
        /// AssociationAnchor fails here with the title already shown.
        /// </summary>
        public void LoadConnector (AssociationConnector connector)
        { 
            _Connector = connector;
            this.inkTitle.Text = connector.Title;
            startAnchor.LoadAnchor ((AssociationAnchor) connector.StartAnchor);
            endAnchor.LoadAnchor ((AssociationAnchor) connector.EndAnchor);
        }//end LoadConnector 
                
                
        /// <summary>
        /// Saving comes before Terminate, so closing commits the current control values to the
        /// connector.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            UpdateConnector ();
            base.Terminate ();
        }//end btnClose_Click

        private void UpdateConnector ()
        {
            _Connector.Title = this.inkTitle.Text;
            startAnchor.UpdateAnchor ((AssociationAnchor) _Connector.StartAnchor);
            endAnchor.UpdateAnchor ((AssociationAnchor) _Connector.EndAnchor);
            // The notice is raised last, so listeners see the title and both anchors already
            // updated.
            _Connector.NotifyChange("Updated");
        }//end UpdateConnector
    } //end AssociationConnectorEditor
}//end namespace Editors
