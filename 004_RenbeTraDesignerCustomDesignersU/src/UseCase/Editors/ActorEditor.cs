/*
 * Editor panel for an actor symbol with two buttons, Note and Use Case; each builds a new symbol
 * beside the actor in the model and links it to the actor with a matching connector type.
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
	public class ActorEditor : EditorBase
	{
		private System.Windows.Forms.Button btnUseCase;
		private System.Windows.Forms.Button btnNote;

		/// <summary>
		/// The cast runs on every access and throws InvalidCastException if the edited shape is not
		/// an ActorSymbol.
		/// </summary>
		private ActorSymbol _Actor
		{
			get { return (ActorSymbol)_Shape; }
		}

		private System.ComponentModel.IContainer components = null;
		
		public ActorEditor()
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

		/// <summary>
		/// Shape change notifications are accepted and ignored.
		/// </summary>
		protected override void ShapeChanged(string changeType)
		{
			
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ActorEditor));
			this.btnUseCase = new System.Windows.Forms.Button();
			this.btnNote = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// inkTitle
			// 
			this.inkTitle.Name = "inkTitle";
			// 
			// btnUseCase
			// 
			this.btnUseCase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.btnUseCase.BackColor = System.Drawing.Color.White;
			this.btnUseCase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnUseCase.Image = ((System.Drawing.Image)(resources.GetObject("btnUseCase.Image")));
			this.btnUseCase.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnUseCase.Location = new System.Drawing.Point(160, 96);
			this.btnUseCase.Name = "btnUseCase";
			this.btnUseCase.Size = new System.Drawing.Size(72, 40);
			this.btnUseCase.TabIndex = 3;
			this.btnUseCase.Text = "Use Case";
			this.btnUseCase.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnUseCase.Click += new System.EventHandler(this.btnUseCase_Click);
			// 
			// btnNote
			// 
			this.btnNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.btnNote.BackColor = System.Drawing.Color.White;
			this.btnNote.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnNote.Image = ((System.Drawing.Image)(resources.GetObject("btnNote.Image")));
			this.btnNote.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnNote.Location = new System.Drawing.Point(88, 96);
			this.btnNote.Name = "btnNote";
			this.btnNote.Size = new System.Drawing.Size(56, 40);
			this.btnNote.TabIndex = 3;
			this.btnNote.Text = "Note";
			this.btnNote.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnNote.Click += new System.EventHandler(this.btnNote_Click);
			// 
			// ActorEditor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(240, 144);
			this.Controls.Add(this.btnUseCase);
			this.Controls.Add(this.btnNote);
			this.Name = "ActorEditor";
			this.Controls.SetChildIndex(this.btnNote, 0);
			this.Controls.SetChildIndex(this.btnUseCase, 0);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnNote_Click(object sender, System.EventArgs e)
		{
			AddNote();
		}

		private void btnUseCase_Click(object sender, System.EventArgs e)
		{
			AddUseCase();
		}

		private void AddNote()
		{
			// The new symbol goes two actor widths right of the actor's X, at its vertical middle:
			// actor X 100, Width 40, Y 50, Height 80 gives (180, 90). The link runs from the
			// actor's right-edge middle (140, 90) to the note's X at the note's own vertical
			// middle.
			NoteSymbol note = (NoteSymbol)SymbolBuilder.Build(
				_Model, 
				typeof(NoteSymbol), 
				_Actor.X + _Actor.Width * 2, 
				_Actor.Y + _Actor.Height / 2);
			
			ConnectorBuilder.Build(_Model, typeof(NoteConnector), _Actor, note, 
				_Actor.X + _Actor.Width, _Actor.Y + _Actor.Height / 2,
				note.X, note.Y + note.Height / 2);
		}

		/// <summary>
		/// Uses the same position and link end points as AddNote, joined by an association.
		/// </summary>
		private void AddUseCase()
		{
			UseCaseSymbol useCase = (UseCaseSymbol)SymbolBuilder.Build(
				_Model, 
				typeof(UseCaseSymbol), 
				_Actor.X + _Actor.Width * 2, 
				_Actor.Y + _Actor.Height / 2);
			
			ConnectorBuilder.Build(_Model, typeof(ActorUseCaseConnector), _Actor, useCase, 
				_Actor.X + _Actor.Width, _Actor.Y + _Actor.Height / 2,
				useCase.X, useCase.Y + useCase.Height / 2);
		}
	}
}
