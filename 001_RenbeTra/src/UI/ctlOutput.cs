using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace RenbeTra.UI
{
	public class ctlOutput : System.Windows.Forms.UserControl
	{
		#region Controls
		private System.Windows.Forms.RichTextBox rtbOutput;
		#endregion
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private TextWriterHandler _Handler;


		public ctlOutput()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			Initialize();
		}
		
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
			this.rtbOutput = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// rtbOutput
			// 
			this.rtbOutput.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtbOutput.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtbOutput.Location = new System.Drawing.Point(0, 0);
			this.rtbOutput.Name = "rtbOutput";
			this.rtbOutput.Size = new System.Drawing.Size(150, 150);
			this.rtbOutput.TabIndex = 0;
			this.rtbOutput.Text = "";
			// 
			// ctlOutput
			// 
			this.Controls.Add(this.rtbOutput);
			this.Name = "ctlOutput";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Removes every registered trace listener, including the default one, before creating the
		/// handler.
		/// </summary>
		public void Initialize()
		{			
			//Clear all listeners
			System.Diagnostics.Trace.Listeners.Clear();

			//This class will recvie all the output
			_Handler = new TextWriterHandler() ;
			// TextWriterHandler raises OnTextAdd without a null check, so this subscription must
			// exist before the handler receives any write.
			_Handler.OnTextAdd += new TextWriterHandler.TextAdded(this._Handler_OnTextAdd);
			System.Diagnostics.Trace.Listeners.Add(_Handler);

		}
		/// <summary>
		/// Must follow Initialize, since _Handler is only created there.
		/// </summary>
		public void Uninitialize()
		{
			_Handler.Dispose();
		}



		private void _Handler_OnTextAdd(string text)
		{
			 this.rtbOutput.AppendText( text );
		}
	}


	/// <summary>
	/// This class just handle the Tracing message an pop it to the main UI form (i.e. ctlOuput Control)
	/// </summary>
	public class TextWriterHandler: TextWriterTraceListener
	{
		/// <summary>
		/// Every write override forwards its text through OnTextAdd. The category forms prefix the
		/// text, so category "Detection" with message "done" gives "Detection:done".
		/// </summary>
		public delegate void   TextAdded (string text);

		public event TextAdded OnTextAdd;

		#region Overridden Methods
		public override void Write(string message)
		{
			OnTextAdd(message );
		}
		/// <summary>
		/// WriteLine raises the event twice, once for the text and once for Environment.NewLine.
		/// </summary>
		public override void WriteLine(string message)
		{
			OnTextAdd(message) ;
			OnTextAdd( System.Environment.NewLine ) ;

		}
		public override void Write(object o)
		{
			OnTextAdd( o.ToString() );
		}
		public override void Write(string message, string category)
		{
			OnTextAdd( category + ":" + message );
		}
		public override void Write(object o, string category)
		{
			OnTextAdd (category + ":" + o.ToString() );
		}
		public override void WriteLine(object o)
		{
			OnTextAdd(o.ToString());
			OnTextAdd (System.Environment.NewLine);
		}
		public override void WriteLine(string message, string category)
		{
			OnTextAdd(category + ":" + message );
			OnTextAdd (System.Environment.NewLine);
		}
		public override void WriteLine(object o, string category)
		{
			OnTextAdd( category + ":" + o.ToString());
			OnTextAdd (System.Environment.NewLine );
		}

		#endregion 
    }
}
