/*
 * Main application window that turns the events of the static Automation._Application object into
 * user interface work: dialogs, status text, notifications, balloons and the window title. The
 * constructor subscribes to those events, and the Load handler then initializes the child
 * controls, creates a new project, refreshes the title and loads plugins. Project change and
 * end-update events keep the title's dirty marker current. Closing the window is allowed only when
 * _Application.Quit returns true. Message box requests are marshalled onto this form's thread
 * before they are shown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using RenbeTra.ObjectModel;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.UI
{
	public class frmMain : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.StatusBar statusBar;
		private ctlTop top;
		private ctlCenterPart centerPart;
		private System.Windows.Forms.FontDialog fontDialogCtl;
		private System.Windows.Forms.PrintDialog printDialogCtl;
		private System.Windows.Forms.OpenFileDialog openFileDialogCtl;
		private System.Windows.Forms.SaveFileDialog saveFileDialogCtl;
		private System.Windows.Forms.ColorDialog colorDialogCtl;
		private System.Windows.Forms.PageSetupDialog pageSetupDialogCtl;
		private System.Windows.Forms.PrintPreviewDialog printPreviewCtl;
		internal System.Windows.Forms.StatusBarPanel msgPanel;
		private System.Windows.Forms.StatusBarPanel mousePositionPanel;

		// Required designer variable.
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Matches ShowMessageBox so that it can be passed to Control.Invoke, which runs it on the
		/// thread that owns this form's handle.
		/// </summary>
		private delegate DialogResult ShowMessageBoxHandler(Automation.MessageBoxEventArgument e);

		public frmMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Handlers are attached before Load runs pLoadForm, so events raised by its calls into
			// _Application are already handled.
			BindApplicationEvents();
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.msgPanel = new System.Windows.Forms.StatusBarPanel();
			this.mousePositionPanel = new System.Windows.Forms.StatusBarPanel();
			this.top = new RenbeTra.UI.ctlTop();
			this.centerPart = new RenbeTra.UI.ctlCenterPart();
			this.fontDialogCtl = new System.Windows.Forms.FontDialog();
			this.printDialogCtl = new System.Windows.Forms.PrintDialog();
			this.openFileDialogCtl = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialogCtl = new System.Windows.Forms.SaveFileDialog();
			this.colorDialogCtl = new System.Windows.Forms.ColorDialog();
			this.pageSetupDialogCtl = new System.Windows.Forms.PageSetupDialog();
			this.printPreviewCtl = new System.Windows.Forms.PrintPreviewDialog();
			((System.ComponentModel.ISupportInitialize)(this.msgPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mousePositionPanel)).BeginInit();
			this.SuspendLayout();
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 653);
			this.statusBar.Name = "statusBar";
			this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						 this.msgPanel,
																						 this.mousePositionPanel});
			this.statusBar.ShowPanels = true;
			this.statusBar.Size = new System.Drawing.Size(992, 20);
			this.statusBar.TabIndex = 5;
			// 
			// msgPanel
			// 
			this.msgPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.msgPanel.Text = "Ready.";
			this.msgPanel.Width = 876;
			// 
			// top
			// 
			this.top.Dock = System.Windows.Forms.DockStyle.Top;
			this.top.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.top.Location = new System.Drawing.Point(0, 0);
			this.top.Name = "top";
			this.top.Size = new System.Drawing.Size(992, 52);
			this.top.TabIndex = 6;
			// 
			// centerPart
			// 
			this.centerPart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.centerPart.Location = new System.Drawing.Point(0, 52);
			this.centerPart.Name = "centerPart";
			this.centerPart.Size = new System.Drawing.Size(992, 601);
			this.centerPart.TabIndex = 7;
			// 
			// pageSetupDialogCtl
			// 
			this.pageSetupDialogCtl.PageSettings = new System.Drawing.Printing.PageSettings();
			// 
			// openFileDialogCtl
			// 
			this.openFileDialogCtl.Filter = "RenbeTra File (*.xmu)|*.xmu";
			// 
			// saveFileDialogCtl
			// 
			this.saveFileDialogCtl.Filter = "RenbeTra File (*.xmu)|*.xmu";
			// 
			// printPreviewCtl
			// 
			this.printPreviewCtl.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewCtl.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewCtl.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewCtl.Enabled = true;
			this.printPreviewCtl.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewCtl.Icon")));
			this.printPreviewCtl.Location = new System.Drawing.Point(220, 220);
			this.printPreviewCtl.MinimumSize = new System.Drawing.Size(375, 250);
			this.printPreviewCtl.Name = "printPreviewCtl";
			this.printPreviewCtl.TransparencyKey = System.Drawing.Color.Empty;
			this.printPreviewCtl.Visible = false;
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(992, 673);
			this.Controls.Add(this.centerPart);
			this.Controls.Add(this.top);
			this.Controls.Add(this.statusBar);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SandDock Demo";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
			this.Load += new System.EventHandler(this.frmMain_Load);
			((System.ComponentModel.ISupportInitialize)(this.msgPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mousePositionPanel)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void frmMain_Load(object sender, System.EventArgs e)
		{
			pLoadForm();
		}

		#region Bind application events
		private void BindApplicationEvents()
		{
			Automation._Application.OnClose += new Automation._Application.CloseHandler(SmartApplication_OnClose);
			Automation._Application.OnNew += new Automation._Application.NewHandler(SmartApplication_OnNew);
			Automation._Application.OnOpenFile += new Automation._Application.OpenFileHandler(SmartApplication_OnOpen);
			Automation._Application.OnPageSetup += new Automation._Application.PageSetupHandler(SmartApplication_OnPageSetup);
			Automation._Application.OnPrint += new Automation._Application.PrintHandler(SmartApplication_OnPrint);
			Automation._Application.OnPrintPreview += new Automation._Application.PrintPreviewHandler(SmartApplication_OnPrintPreview);
			Automation._Application.OnQuit += new Automation._Application.QuitHandler(SmartApplication_OnQuit);
			Automation._Application.OnSave += new Automation._Application.SaveHandler(SmartApplication_OnSave);
			Automation._Application.OnSaveFileAs += new Automation._Application.SaveFileAsHandler(SmartApplication_OnSaveAs);
			Automation._Application.OnShowDiagramSelection += new Automation._Application.ShowDiagramSelectionHandler(SmartApplication_OnShowDiagramSelection);
			Automation._Application.OnShowFileOpenDialog += new Automation._Application.ShowFileOpenDialogHandler(SmartApplication_OnShowFileOpenDialog);
			Automation._Application.OnShowFileSaveDialog += new Automation._Application.ShowFileSaveDialogHandler(SmartApplication_OnShowFileSaveDialog);
			Automation._Application.OnShowMessageBox += new Automation._Application.ShowMessageBoxHandler(SmartApplication_OnShowMessageBox);
			Automation._Application.OnShowStatus += new Automation._Application.ShowStatusHandler(SmartApplication_OnShowStatus);
			Automation._Application.Project.OnChange += new ItemChangeHandler(Project_OnChange);
			Automation._Application.Project.OnEndUpdate += new ItemEndUpdateHandler(Project_OnEndUpdate);
			Automation._Application.OnNotify +=new RenbeTra.Automation._Application.NotifyHandler(SmartApplication_OnNotify);
			Automation._Application.OnBalloonPopup +=new RenbeTra.Automation._Application.ShowBalloonPopupHandler(SmartApplication_OnBalloonPopup);
		}

		#region File tasks
		private void SmartApplication_OnShowStatus(int panelNo, string text)
		{
			// Index 0 is msgPanel and 1 is mousePositionPanel, in the order they were added; an
			// index at or above the panel count is ignored.
			if (panelNo < this.statusBar.Panels.Count)
				this.statusBar.Panels[panelNo].Text = text;
		}

		private void SmartApplication_OnClose()
		{
			// Resetting the center area and refreshing the title keeps the window in step with the
			// closed project.
			this.centerPart.Initialize();
			UpdateWindowTitle();
		}

		private void SmartApplication_OnNew()
		{
			this.centerPart.Initialize();
			UpdateWindowTitle();
		}

		private void SmartApplication_OnOpen(string fileName)
		{
			// Only the center area is reset here; this handler does not refresh the title.
			this.centerPart.Initialize();
		}

		private void SmartApplication_OnPageSetup()
		{
			if (DialogResult.OK == this.pageSetupDialogCtl.ShowDialog(this))
			{
			}
		}

		private void SmartApplication_OnPrint()
		{
			if (DialogResult.OK == this.printDialogCtl.ShowDialog(this))
			{
			}
		}

		private void SmartApplication_OnPrintPreview()
		{
			if (DialogResult.OK == this.printPreviewCtl.ShowDialog(this))
			{
			}
		}

		private void SmartApplication_OnQuit()
		{
			Application.Exit();
		}

        private void SmartApplication_OnSave()
		{
			UpdateWindowTitle();
		}

		private void SmartApplication_OnSaveAs(string fileName)
		{
			UpdateWindowTitle();
		}

		private Diagram SmartApplication_OnShowDiagramSelection(DiagramTypeEnum defaultType)
		{
			// The return value is read inside the using block, so NewDiagram is built before the
			// form is disposed. A cancelled dialog yields null, and so can a selection the dialog
			// does not handle.
			using (frmDiagramSelection frm = new frmDiagramSelection(defaultType))
			{
				if (DialogResult.OK == frm.ShowDialog(this))
					return frm.NewDiagram;
				else
					return null;
			}
		}

		private string SmartApplication_OnShowFileOpenDialog()
		{
			// Returns the chosen path on OK and null on cancel; the filter lists only .xmu files.
			if (DialogResult.OK == openFileDialogCtl.ShowDialog(this))
				return openFileDialogCtl.FileName;
			else
				return null;
		}

		private string SmartApplication_OnShowFileSaveDialog()
		{
			// Same contract as the open dialog: the chosen path on OK, otherwise null.
			if (DialogResult.OK == saveFileDialogCtl.ShowDialog(this))
				return saveFileDialogCtl.FileName;
			else
				return null;
		}
		#endregion
		private bool __IsFileSaved = true;
		private bool _IsFileSaved
		{
			get
			{
				return __IsFileSaved;
			}
			set
			{
				__IsFileSaved = value;
			}
		}

		private void pLoadForm()
		{
			top.Initialize();
			centerPart.Initialize();
			// Creates the initial project before the title is built from its name and dirty flag.
			Automation._Application.New();
			UpdateWindowTitle();

			// Plugins load last, after the controls and a project exist.
			Automation._Application.LoadPlugins();
		}

		private DialogResult SmartApplication_OnShowMessageBox(Automation.MessageBoxEventArgument e)
		{
			ShowMessageBoxHandler hMessageBox = new ShowMessageBoxHandler(ShowMessageBox);
			// Invoke blocks until ShowMessageBox has run on the UI thread and hands back its boxed
			// DialogResult, which is unboxed here.
			return (DialogResult)this.Invoke(hMessageBox, new object[] { e });
		}

		private DialogResult ShowMessageBox(Automation.MessageBoxEventArgument e)
		{
			DialogResult resultValue = MessageBox.Show(e._Text,
				e._Caption,
				e._Buttons,
				e._Icon,
				e._DefaultButton,
				e._Options);

			// Brings the main window back to the front after the message box closes.
			this.Activate();

			return resultValue;
		}

		private void Project_OnChange(ItemBase item, string changeType)
		{
			UpdateWindowTitle();
		}

		private void UpdateWindowTitle()
		{
			// The title is first set without the marker and then corrected, e.g. "Model1 -
			// RenbeTra Beta 1" becomes "Model1 - RenbeTra Beta 1*" when the project is dirty.
			string title = this.Text = Automation._Application.Project.Name + " - RenbeTra Beta 1";
			if (Automation._Application.Project.IsDirty)
			{
				if (this.Text != title + "*")
					this.Text = title + "*";
			}
			else
			{
				if (this.Text != title)
					this.Text = title;
			}
		}

		private void Project_OnEndUpdate(ItemBase item)
		{
			UpdateWindowTitle();
		}

		#endregion

		/// <summary>
		/// _Application.Quit decides whether the window may close; a false result cancels the close
		/// and keeps the form open.
		/// </summary>
		private void frmMain_Closing(object sender, CancelEventArgs e)
		{
			if (!Automation._Application.Quit())
				e.Cancel = true;
		}

		private void SmartApplication_OnNotify(string message, string title)
		{
			// The constructor receives the title before the message, the reverse of this handler's
			// parameter order.
			TestNotifyWindow.NotifyWindow notifyWindow = new TestNotifyWindow.NotifyWindow(title,message);
			notifyWindow.Notify();
		}
		
		private void SmartApplication_OnBalloonPopup(string message, string title, int timeout, Control parent)
		{				
			Automation.UI.BalloonPopup   balloon = new Automation.UI.BalloonPopup();
						
			balloon.SetText(title, message);
			balloon.Timeout = timeout;
			
			// The balloon is shown only when the target control is visible; otherwise it is
			// created but never displayed.
			if (parent.Visible)
				balloon.Show(parent);
						
		}

	}
}
