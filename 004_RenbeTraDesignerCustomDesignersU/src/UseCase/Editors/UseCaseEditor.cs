/*
 * Editor panel for a use case symbol with Note, include and extend buttons. Include and extend
 * share AddUseCase, which builds a new use case and connects it with the connector type given;
 * Note builds a note joined by a NoteConnector.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RenbeTra.Designer.Component.Editors;
using RenbeTra.ObjectModel.Builders;
using RenbeTra.ObjectModel.UseCaseDiagram;
using RenbeTra.ObjectModel.Notes;

namespace RenbeTra.Designer.CustomDesigners.UMLSymbolDesigners.UseCase.Editors
{
	public class UseCaseEditor : EditorBase
	{
		private System.Windows.Forms.Button btnNote;
		private System.Windows.Forms.Button btnExtend;
		private System.Windows.Forms.Button btnInclude;

		/// <summary>
		/// Protected so derived editors can reach the edited shape; the cast throws
		/// InvalidCastException if it is not a UseCaseSymbol.
		/// </summary>
		protected UseCaseSymbol _UseCase
		{
			get { return (UseCaseSymbol)_Shape; }
		}

        private System.ComponentModel.IContainer components = null;
		
		public UseCaseEditor()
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UseCaseEditor));
			this.btnExtend = new System.Windows.Forms.Button();
			this.btnNote = new System.Windows.Forms.Button();
			this.btnInclude = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// inkTitle
			// 
			this.inkTitle.Name = "inkTitle";
			// 
			// btnExtend
			// 
			this.btnExtend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.btnExtend.BackColor = System.Drawing.Color.White;
			this.btnExtend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnExtend.Image = ((System.Drawing.Image)(resources.GetObject("btnExtend.Image")));
			this.btnExtend.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnExtend.Location = new System.Drawing.Point(176, 96);
			this.btnExtend.Name = "btnExtend";
			this.btnExtend.Size = new System.Drawing.Size(56, 40);
			this.btnExtend.TabIndex = 7;
			this.btnExtend.Text = "extend";
			this.btnExtend.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnExtend.Click += new System.EventHandler(this.btnExtend_Click);
			// 
			// btnNote
			// 
			this.btnNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.btnNote.BackColor = System.Drawing.Color.White;
			this.btnNote.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnNote.Image = ((System.Drawing.Image)(resources.GetObject("btnNote.Image")));
			this.btnNote.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnNote.Location = new System.Drawing.Point(8, 96);
			this.btnNote.Name = "btnNote";
			this.btnNote.Size = new System.Drawing.Size(48, 40);
			this.btnNote.TabIndex = 6;
			this.btnNote.Text = "Note";
			this.btnNote.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnNote.Click += new System.EventHandler(this.btnNote_Click);
			// 
			// btnInclude
			// 
			this.btnInclude.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.btnInclude.BackColor = System.Drawing.Color.White;
			this.btnInclude.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnInclude.Image = ((System.Drawing.Image)(resources.GetObject("btnInclude.Image")));
			this.btnInclude.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnInclude.Location = new System.Drawing.Point(112, 96);
			this.btnInclude.Name = "btnInclude";
			this.btnInclude.Size = new System.Drawing.Size(56, 40);
			this.btnInclude.TabIndex = 7;
			this.btnInclude.Text = "include";
			this.btnInclude.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnInclude.Click += new System.EventHandler(this.btnInclude_Click);
			// 
			// UseCaseEditor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(240, 144);
			this.Controls.Add(this.btnExtend);
			this.Controls.Add(this.btnNote);
			this.Controls.Add(this.btnInclude);
			this.Name = "UseCaseEditor";
			this.Controls.SetChildIndex(this.btnInclude, 0);
			this.Controls.SetChildIndex(this.btnNote, 0);
			this.Controls.SetChildIndex(this.btnExtend, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// connectorType is passed to ConnectorBuilder unchanged; the edited use case is the first
		/// end, linked from its right-edge middle to the new use case's X at that symbol's vertical
		/// middle.
		/// </summary>
		private void AddUseCase(Type connectorType)
		{
			UseCaseSymbol useCase = (UseCaseSymbol)SymbolBuilder.Build(
				_Model, 
				typeof(UseCaseSymbol), 
				_UseCase.X + _UseCase.Width * 2, 
				_UseCase.Y + _UseCase.Height / 2);
			
			ConnectorBuilder.Build(_Model, connectorType, _UseCase, useCase, 
				_UseCase.X + _UseCase.Width, _UseCase.Y + _UseCase.Height / 2,
				useCase.X, useCase.Y + useCase.Height / 2);
		}

		private void btnInclude_Click(object sender, System.EventArgs e)
		{
			AddUseCase(typeof(IncludeConnector));
		}

		private void btnExtend_Click(object sender, System.EventArgs e)
		{
			AddUseCase(typeof(ExtendConnector));
		}

		private void btnNote_Click(object sender, System.EventArgs e)
		{
			AddNote();
		}

		private void AddNote()
		{
			// Same placement as AddUseCase: for a use case at X 10 with Width 80, the note is
			// built at X 170, level with the use case's vertical middle.
			NoteSymbol note = (NoteSymbol)SymbolBuilder.Build(
				_Model, 
				typeof(NoteSymbol), 
				_UseCase.X + _UseCase.Width * 2, 
				_UseCase.Y + _UseCase.Height / 2);
			
			ConnectorBuilder.Build(_Model, typeof(NoteConnector), _UseCase, note, 
				_UseCase.X + _UseCase.Width, _UseCase.Y + _UseCase.Height / 2,
				note.X, note.Y + note.Height / 2);
		}
	}
}
