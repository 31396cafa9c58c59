/*
 * Floating balloon editor for one shape's title, typed or inked in an InkEdit. Initialize binds
 * the model, and SetShape binds the shape and listens to its changes. Edits write straight to the
 * shape: the first one opens an update on the model, and Terminate closes it, unhooks the shape,
 * returns focus to the owner and disposes the form. The editor terminates itself when it loses
 * activation while it owns no other forms.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using RenbeTra.ObjectModel.Configuration;
using RenbeTra.ObjectModel.Base;
using Microsoft.Ink;


namespace RenbeTra.Designer.Component.Editors {
	/// <summary>
	/// Generic Shapes Editor
	/// </summary>
	public class EditorBase : Rilling.Common.UI.Forms.BalloonWindow, IShapeEditor {
    #region Construction

    private readonly int ObjectsNotInstalledError = unchecked((int)(0x80040154));
    
    private Microsoft.Ink.PenInputPanel pipShared = null;

    private bool _TitleChanged;

		public EditorBase() {
			InitializeComponent();
		}

    #endregion // Construction
    
    #region Windows Form Designer generated code

    private System.ComponentModel.Container components = null;

    protected override void Dispose(bool disposing) {
      if(disposing) {
        if(components != null) {
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    private void InitializeComponent() {
			this.inkTitle = new Microsoft.Ink.InkEdit();
			this.lblTitle = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// inkTitle
			// 
			this.inkTitle.BackColor = System.Drawing.Color.White;
			this.inkTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.inkTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.inkTitle.Location = new System.Drawing.Point(0, 0);
			this.inkTitle.Name = "inkTitle";
			this.inkTitle.Size = new System.Drawing.Size(222, 38);
			this.inkTitle.TabIndex = 4;
			this.inkTitle.Text = "";
			this.inkTitle.TextChanged += new System.EventHandler(this.inkTitle_TextChanged);
			this.inkTitle.Enter += new System.EventHandler(this.inkTitle_Enter);
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblTitle.Location = new System.Drawing.Point(8, 24);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(32, 16);
			this.lblTitle.TabIndex = 3;
			this.lblTitle.Text = "Title: ";
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.inkTitle);
			this.panel1.Location = new System.Drawing.Point(8, 48);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(224, 40);
			this.panel1.TabIndex = 5;
			// 
			// EditorBase
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.LightYellow;
			this.ClientSize = new System.Drawing.Size(240, 110);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.panel1);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "EditorBase";
			this.Opacity = 0.8;
			this.Shadow = false;
			this.Text = "Editor";
			this.Load += new System.EventHandler(this.EditorBase_Load);
			this.Deactivate += new System.EventHandler(this.EditorBase_Deactivate);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
    #endregion

    protected Shape _Shape;
    protected Model _Model;
    
    protected internal Microsoft.Ink.InkEdit inkTitle;
    private System.Windows.Forms.Label lblTitle;
    private System.Windows.Forms.Panel panel1;

    [DefaultValue(true), Category("Appearance")]
    public bool MultiLineTitle {
      get {
        return inkTitle.Multiline;
      }
      set {
        inkTitle.Multiline = value;
      }
    }

    #region IEditor Members

    public virtual void Initialize(Model model) {
      _Model = model;
      _Shape = null;
    }

    /// <summary>
    /// The old shape is unhooked before it is replaced, so its changes stop reaching this editor.
    /// Setting Title last raises TextChanged, but _Shape already holds the new shape, so
    /// UpdateTitle finds equal titles and writes nothing.
    /// </summary>
    public virtual void SetShape(Shape shape) {
      if(_Shape != null)
        _Shape.OnChange -= new ItemChangeHandler(_Shape_OnChange);
      _Shape = shape;
      _Shape.OnChange += new ItemChangeHandler(_Shape_OnChange);
      Title = shape.Title;
    }

    public virtual void Terminate() {
      // The flag is cleared before EndUpdate, so a second Terminate cannot end the same update
      // again.
      if(_TitleChanged) {
        _TitleChanged = false;
        _Model.EndUpdate();
      }
      if(_Shape != null)
        _Shape.OnChange -= new ItemChangeHandler(_Shape_OnChange);
      _Shape = null;
      if(this.Owner != null)
        this.Owner.Activate();
      this.Close();
      this.Dispose();
    }

    public virtual System.Windows.Forms.Form ShowEditor(Control target, Point pt) {
      Point newLocation = new Point(pt.X, pt.Y);
      // Keeps the editor vertically on a primary screen that starts at 0. With a 1024-pixel
      // screen, pt.Y 1000 and a 110-pixel form, 1110 exceeds 1024, so Y moves up by 86 to 914. If
      // the form is taller than the screen, the result is negative and is pinned to 0.
      if((newLocation.Y + this.DesktopBounds.Height) > Screen.PrimaryScreen.Bounds.Height)
        newLocation.Offset(0, -(newLocation.Y + this.DesktopBounds.Height - Screen.PrimaryScreen.Bounds.Bottom));
      if(newLocation.Y < 0)
        newLocation.Y = 0;

      Show(newLocation);

      // Focusing the title fires its Enter handler, which selects the text and attaches the pen
      // input panel.
      inkTitle.Focus();

      return this;
    }

    public virtual void HideEditor() {
      Hide();
    }

    #endregion // IEditor Members

    private void _Shape_OnChange(ItemBase item, string changeType) {
      if(item == _Shape)
        ShapeChanged(changeType);
    }

    /// <summary>
    /// While the title box has focus, the user's text is left alone; outside changes refresh the
    /// title only when the user is not typing in it.
    /// </summary>
    protected virtual void ShapeChanged(string changeType) {
      // If title not in focus, update the title
      if(_Shape != null && (!inkTitle.Focused))
        Title = _Shape.Title;
    }

    #region Event Handlers

    private void inkTitle_TextChanged(object sender, System.EventArgs e) {
      UpdateTitle(inkTitle.Text);
    }

    /// <summary>
    /// Only a real difference is written and notified, so setting Title from the shape does not
    /// raise a change back into it. The first change records the state on the model; Terminate
    /// ends that one step, so it can be undone and reaches the peers of a collaboration session.
    /// </summary>
    protected virtual void UpdateTitle(string title) {
      if(this._Shape.Title != title) {
        if(!_TitleChanged) {
          _TitleChanged = true;
          _Model.BeginUpdate("Title");
        }
        this._Shape.Title = title;
        _Shape.NotifyChange("Title");        
      }
    }

    private void inkTitle_Enter(object sender, System.EventArgs e) {
      inkTitle.SelectAll();
      AttachInputPanel(inkTitle, false);
    }

    #endregion

    private void EditorBase_Load(object sender, System.EventArgs e) {
      try {
      }
      catch(System.Runtime.InteropServices.COMException err) {
        if(err.ErrorCode == ObjectsNotInstalledError)
          pipShared = null;
        else
          throw;
      }
    }

    protected string Title {
      get {return inkTitle.Text;}
      set {inkTitle.Text = value;}
    }

    /// <summary>
    /// Does nothing while pipShared is null. Otherwise it points the shared panel at the given box,
    /// with a number or a default recognition factoid. Any exception is written to debug output and
    /// swallowed, so a pen input failure never stops the editor.
    /// </summary>
    protected void AttachInputPanel(InkEdit edit, bool number) {
      try {
        if(pipShared != null) {
          pipShared.AttachedEditControl = edit;
          pipShared.Factoid = number ? "NUMBER" : "DEFAULT";
          pipShared.EnableTsf(true);
        } 
      } 
      catch(Exception e) {
        System.Diagnostics.Debug.WriteLine(e);
      }
    }

    private void EditorBase_Deactivate(object sender, System.EventArgs e) {
      // Closing waits while the editor owns other forms, so a dialog opened from it does not end
      // the edit.
      if(OwnedForms.Length == 0)
        Terminate();
    }
  }
}
