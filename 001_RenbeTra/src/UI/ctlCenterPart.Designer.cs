using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TD.SandDock;

namespace RenbeTra.UI
{
	public class ctlCenterPart : System.Windows.Forms.UserControl
	{
		private TD.SandDock.SandDockManager sandDockManager1;
		private TD.SandDock.DockContainer leftSandDock;
		private TD.SandDock.DockControl dctToolbox;
		private TD.SandDock.DockContainer bottomSandDock;
		private TD.SandDock.DockControl dctTaskList;
		private RenbeTra.UI.ctlTaskList ctlTaskList1;
		private TD.SandDock.DockControl dctOutput;
		private RenbeTra.UI.ctlOutput ctlOutput1;
		private TD.SandDock.DockControl dctCommandWindow;
		private RenbeTra.UI.ctlCommandWindow ctlCommandWindow1;
		private TD.SandDock.DocumentContainer doc;
		internal System.Windows.Forms.ImageList ilFormatting;
		internal System.Windows.Forms.ImageList ilStandard;
		private RenbeTra.UI.ctlToolBar toolbar;
		private TD.SandDock.DockControl dctProperties;
		private System.Windows.Forms.PropertyGrid propertyGrid;
		private TD.SandDock.DockControl dctSolutionExplorer;
		private RenbeTra.UI.ctlSolutionExplorer solExplorer;
		private TD.SandDock.DockContainer rightSandDock;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public ctlCenterPart()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ctlCenterPart));
			this.sandDockManager1 = new TD.SandDock.SandDockManager();
			this.leftSandDock = new TD.SandDock.DockContainer();
			this.dctToolbox = new TD.SandDock.DockControl();
			this.toolbar = new RenbeTra.UI.ctlToolBar();
			this.bottomSandDock = new TD.SandDock.DockContainer();
			this.dctTaskList = new TD.SandDock.DockControl();
			this.ctlTaskList1 = new RenbeTra.UI.ctlTaskList();
			this.dctOutput = new TD.SandDock.DockControl();
			this.ctlOutput1 = new RenbeTra.UI.ctlOutput();
			this.dctCommandWindow = new TD.SandDock.DockControl();
			this.ctlCommandWindow1 = new RenbeTra.UI.ctlCommandWindow();
			this.doc = new TD.SandDock.DocumentContainer();
			this.ilFormatting = new System.Windows.Forms.ImageList(this.components);
			this.ilStandard = new System.Windows.Forms.ImageList(this.components);
			this.dctProperties = new TD.SandDock.DockControl();
			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.dctSolutionExplorer = new TD.SandDock.DockControl();
			this.solExplorer = new RenbeTra.UI.ctlSolutionExplorer();
			this.rightSandDock = new TD.SandDock.DockContainer();
			this.leftSandDock.SuspendLayout();
			this.dctToolbox.SuspendLayout();
			this.bottomSandDock.SuspendLayout();
			this.dctTaskList.SuspendLayout();
			this.dctOutput.SuspendLayout();
			this.dctCommandWindow.SuspendLayout();
			this.dctProperties.SuspendLayout();
			this.dctSolutionExplorer.SuspendLayout();
			this.rightSandDock.SuspendLayout();
			this.SuspendLayout();
			// 
			// leftSandDock
			// 
			this.leftSandDock.Controls.Add(this.dctToolbox);
			this.leftSandDock.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftSandDock.Guid = new System.Guid("92d4c9f9-625b-44a9-8b0c-a318cfe4be2f");
			this.leftSandDock.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 400, System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
																																													new TD.SandDock.ControlLayoutSystem(92, 376, new TD.SandDock.DockControl[] {
																																																																	this.dctToolbox}, this.dctToolbox)});
			this.leftSandDock.Location = new System.Drawing.Point(0, 0);
			this.leftSandDock.Manager = this.sandDockManager1;
			this.leftSandDock.Name = "leftSandDock";
			this.leftSandDock.Size = new System.Drawing.Size(96, 376);
			this.leftSandDock.TabIndex = 13;
			this.leftSandDock.ParentChanged += new System.EventHandler(this.leftSandDock_ParentChanged);
			// 
			// dctToolbox
			// 
			this.dctToolbox.BorderStyle = TD.SandDock.Rendering.BorderStyle.Box3D;
			this.dctToolbox.Closing += new System.ComponentModel.CancelEventHandler(this.dctToolbox_Closing);
			this.dctToolbox.Controls.Add(this.toolbar);
			this.dctToolbox.Guid = new System.Guid("d1d55771-cb52-492a-b1bd-af79be3a0135");
			this.dctToolbox.Location = new System.Drawing.Point(0, 18);
			this.dctToolbox.Name = "dctToolbox";
			this.dctToolbox.Size = new System.Drawing.Size(92, 335);
			this.dctToolbox.TabIndex = 0;
			this.dctToolbox.Text = "Toolbox";
			// 
			// toolbar
			// 
			this.toolbar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolbar.Location = new System.Drawing.Point(1, 1);
			this.toolbar.Name = "toolbar";
			this.toolbar.Size = new System.Drawing.Size(90, 333);
			this.toolbar.TabIndex = 0;
			// 
			// bottomSandDock
			// 
			this.bottomSandDock.Controls.Add(this.dctTaskList);
			this.bottomSandDock.Controls.Add(this.dctOutput);
			this.bottomSandDock.Controls.Add(this.dctCommandWindow);
			this.bottomSandDock.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomSandDock.Guid = new System.Guid("c13a77c4-34b0-4d6f-82bb-c0a3673db2e0");
			this.bottomSandDock.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 400, System.Windows.Forms.Orientation.Vertical, new TD.SandDock.LayoutSystemBase[] {
																																														  new TD.SandDock.ControlLayoutSystem(560, 92, new TD.SandDock.DockControl[] {
																																																																						  this.dctTaskList,
																																																																						  this.dctOutput,
																																																																						  this.dctCommandWindow}, this.dctOutput)});
			this.bottomSandDock.Location = new System.Drawing.Point(0, 376);
			this.bottomSandDock.Manager = this.sandDockManager1;
			this.bottomSandDock.Name = "bottomSandDock";
			this.bottomSandDock.Size = new System.Drawing.Size(560, 96);
			this.bottomSandDock.TabIndex = 15;
			this.bottomSandDock.Visible = false;
			// 
			// dctTaskList
			// 
			this.dctTaskList.BorderStyle = TD.SandDock.Rendering.BorderStyle.Box3D;
			this.dctTaskList.Controls.Add(this.ctlTaskList1);
			this.dctTaskList.Guid = new System.Guid("d08e8906-9bc1-4561-8f19-e00a85156304");
			this.dctTaskList.Location = new System.Drawing.Point(0, 22);
			this.dctTaskList.Name = "dctTaskList";
			this.dctTaskList.Size = new System.Drawing.Size(560, 51);
			this.dctTaskList.TabIndex = 0;
			this.dctTaskList.Text = "Task List";
			this.dctTaskList.Visible = false;
			// 
			// ctlTaskList1
			// 
			this.ctlTaskList1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlTaskList1.Location = new System.Drawing.Point(1, 1);
			this.ctlTaskList1.Name = "ctlTaskList1";
			this.ctlTaskList1.Size = new System.Drawing.Size(558, 49);
			this.ctlTaskList1.TabIndex = 0;
			// 
			// dctOutput
			// 
			this.dctOutput.BorderStyle = TD.SandDock.Rendering.BorderStyle.Box3D;
			this.dctOutput.Controls.Add(this.ctlOutput1);
			this.dctOutput.Guid = new System.Guid("00eb0f2f-d8dc-48c2-9c2e-2b453d5e2931");
			this.dctOutput.Location = new System.Drawing.Point(0, 22);
			this.dctOutput.Name = "dctOutput";
			this.dctOutput.Size = new System.Drawing.Size(560, 51);
			this.dctOutput.TabIndex = 1;
			this.dctOutput.Text = "Output";
			this.dctOutput.Visible = false;
			// 
			// ctlOutput1
			// 
			this.ctlOutput1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlOutput1.Location = new System.Drawing.Point(1, 1);
			this.ctlOutput1.Name = "ctlOutput1";
			this.ctlOutput1.Size = new System.Drawing.Size(558, 49);
			this.ctlOutput1.TabIndex = 0;
			// 
			// dctCommandWindow
			// 
			this.dctCommandWindow.BorderStyle = TD.SandDock.Rendering.BorderStyle.Box3D;
			this.dctCommandWindow.Controls.Add(this.ctlCommandWindow1);
			this.dctCommandWindow.Guid = new System.Guid("525f2dcb-6872-4065-864d-41672c70fa9f");
			this.dctCommandWindow.Location = new System.Drawing.Point(0, 22);
			this.dctCommandWindow.Name = "dctCommandWindow";
			this.dctCommandWindow.Size = new System.Drawing.Size(560, 51);
			this.dctCommandWindow.TabIndex = 3;
			this.dctCommandWindow.Text = "Command Window";
			// 
			// ctlCommandWindow1
			// 
			this.ctlCommandWindow1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ctlCommandWindow1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlCommandWindow1.Location = new System.Drawing.Point(1, 1);
			this.ctlCommandWindow1.Name = "ctlCommandWindow1";
			this.ctlCommandWindow1.Size = new System.Drawing.Size(558, 49);
			this.ctlCommandWindow1.TabIndex = 0;
			// 
			// doc
			// 
			this.doc.Cursor = System.Windows.Forms.Cursors.Default;
			this.doc.Guid = new System.Guid("bb90b9a8-8c91-491a-9d68-ed3efc735a37");
			this.doc.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 400);
			this.doc.Location = new System.Drawing.Point(96, 0);
			this.doc.Manager = this.sandDockManager1;
			this.doc.Name = "doc";
			this.doc.Size = new System.Drawing.Size(272, 376);
			this.doc.TabIndex = 19;
			// 
			// ilFormatting
			// 
			this.ilFormatting.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.ilFormatting.ImageSize = new System.Drawing.Size(16, 16);
			this.ilFormatting.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilFormatting.ImageStream")));
			this.ilFormatting.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ilStandard
			// 
			this.ilStandard.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ilStandard.ImageSize = new System.Drawing.Size(16, 16);
			this.ilStandard.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilStandard.ImageStream")));
			this.ilStandard.TransparentColor = System.Drawing.Color.Silver;
			// 
			// dctProperties
			// 
			this.dctProperties.Closable = false;
			this.dctProperties.Controls.Add(this.propertyGrid);
			this.dctProperties.Guid = new System.Guid("3b9be0fe-6bb7-4341-bf8a-14ef3af1a9b6");
			this.dctProperties.Location = new System.Drawing.Point(4, 208);
			this.dctProperties.Name = "dctProperties";
			this.dctProperties.Size = new System.Drawing.Size(188, 145);
			this.dctProperties.TabIndex = 0;
			this.dctProperties.Text = "Properties";
			this.dctProperties.Visible = false;
			// 
			// propertyGrid
			// 
			this.propertyGrid.CommandsVisibleIfAvailable = true;
			this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid.HelpVisible = false;
			this.propertyGrid.LargeButtons = false;
			this.propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGrid.Location = new System.Drawing.Point(0, 0);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
			this.propertyGrid.Size = new System.Drawing.Size(188, 145);
			this.propertyGrid.TabIndex = 1;
			this.propertyGrid.Text = "Properties";
			this.propertyGrid.ToolbarVisible = false;
			this.propertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// dctSolutionExplorer
			// 
			this.dctSolutionExplorer.BorderStyle = TD.SandDock.Rendering.BorderStyle.Box3D;
			this.dctSolutionExplorer.Closable = false;
			this.dctSolutionExplorer.Controls.Add(this.solExplorer);
			this.dctSolutionExplorer.Guid = new System.Guid("cb07b654-2f5d-4001-b45e-31605760b352");
			this.dctSolutionExplorer.Location = new System.Drawing.Point(4, 18);
			this.dctSolutionExplorer.Name = "dctSolutionExplorer";
			this.dctSolutionExplorer.Size = new System.Drawing.Size(188, 145);
			this.dctSolutionExplorer.TabIndex = 1;
			this.dctSolutionExplorer.Text = "Solution Explorer";
			this.dctSolutionExplorer.Visible = false;
			// 
			// solExplorer
			// 
			this.solExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.solExplorer.Location = new System.Drawing.Point(1, 1);
			this.solExplorer.Name = "solExplorer";
			this.solExplorer.Size = new System.Drawing.Size(186, 143);
			this.solExplorer.TabIndex = 1;
			// 
			// rightSandDock
			// 
			this.rightSandDock.Controls.Add(this.dctSolutionExplorer);
			this.rightSandDock.Controls.Add(this.dctProperties);
			this.rightSandDock.Dock = System.Windows.Forms.DockStyle.Right;
			this.rightSandDock.Guid = new System.Guid("94ba3697-617d-4413-92ec-c37a74172391");
			this.rightSandDock.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 400, System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
																																													  new TD.SandDock.ControlLayoutSystem(188, 186, new TD.SandDock.DockControl[] {
																																																																	   this.dctSolutionExplorer}, this.dctSolutionExplorer),
																																													  new TD.SandDock.ControlLayoutSystem(188, 186, new TD.SandDock.DockControl[] {
																																																																	   this.dctProperties}, this.dctProperties)});
			this.rightSandDock.Location = new System.Drawing.Point(368, 0);
			this.rightSandDock.Manager = this.sandDockManager1;
			this.rightSandDock.Name = "rightSandDock";
			this.rightSandDock.Size = new System.Drawing.Size(192, 376);
			this.rightSandDock.TabIndex = 14;
			// 
			// ctlCenterPart
			// 
			this.Controls.Add(this.doc);
			this.Controls.Add(this.rightSandDock);
			this.Controls.Add(this.leftSandDock);
			this.Controls.Add(this.bottomSandDock);
			this.Name = "ctlCenterPart";
			this.Size = new System.Drawing.Size(560, 472);
			this.Load += new System.EventHandler(this.ctlCenterPart_Load);
			this.leftSandDock.ResumeLayout(false);
			this.dctToolbox.ResumeLayout(false);
			this.bottomSandDock.ResumeLayout(false);
			this.dctTaskList.ResumeLayout(false);
			this.dctOutput.ResumeLayout(false);
			this.dctCommandWindow.ResumeLayout(false);
			this.dctProperties.ResumeLayout(false);
			this.dctSolutionExplorer.ResumeLayout(false);
			this.rightSandDock.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public void Initialize()
		{
			solExplorer.Initialize();
			toolbar.Initialize();
		}

		private void AttachDiagramCollectionEvents()
		{
            RenbeTra.Automation._Application.Project.Diagrams.OnItemShow +=new RenbeTra.ObjectModel.Base.ItemShowHandler(Diagrams_OnShow);
            RenbeTra.Automation._Application.Project.Diagrams.OnItemCollectionRemove += new RenbeTra.ObjectModel.Base.CollectionRemoveHandler(Diagrams_OnRemove);

		}

		private void AttachTabCollectionEvents()
		{
            RenbeTra.Automation._Application.Tabs.OnItemCollectionAdd +=new RenbeTra.ObjectModel.Base.CollectionAddHandler(Tabs_OnAdd);
            RenbeTra.Automation._Application.Tabs.OnItemChange +=new RenbeTra.ObjectModel.Base.ItemChangeHandler(Tabs_OnChange);
            RenbeTra.Automation._Application.Tabs.OnCloseTab +=new RenbeTra.Automation.CloseTabHandler(Tabs_OnCloseTab);
            RenbeTra.Automation._Application.Tabs.OnItemDetach +=new RenbeTra.ObjectModel.Base.ItemDetachHandler(Tabs_OnDetach);
            RenbeTra.Automation._Application.Tabs.OnItemCollectionRemove +=new RenbeTra.ObjectModel.Base.CollectionRemoveHandler(Tabs_OnRemove);
            RenbeTra.Automation._Application.Tabs.OnSelectionChanged +=new RenbeTra.ObjectModel.Base.SelectionChangeHandler(Tabs_OnSelectionChanged);
            RenbeTra.Automation._Application.Tabs.OnItemShow += new RenbeTra.ObjectModel.Base.ItemShowHandler(Tabs_OnShow);
            
		}

        private void Tabs_OnAdd(RenbeTra.ObjectModel.Base.CollectionBase collection, RenbeTra.ObjectModel.Base.ItemBase item)
        {
            if (item is RenbeTra.Automation.Tab) CreateNewTab((RenbeTra.Automation.Tab)item);
        }

        private void Tabs_OnChange(RenbeTra.ObjectModel.Base.ItemBase item, string changeType)
        {
            if (item is RenbeTra.Automation.Tab)
            {
                RenbeTra.Automation.Tab tab = (RenbeTra.Automation.Tab)item;
                TD.SandDock.DockControl dock = FindDockControlForTab(tab);
                if (dock != null) dock.Text = tab.Name;
            }
        }

		private void Tabs_OnCloseTab(RenbeTra.Automation.Tab tab)
		{
			CloseTab(tab);
		}

        private void Tabs_OnDetach(RenbeTra.ObjectModel.Base.ItemBase item)
        {
		
        }

		private void Tabs_OnRemove(RenbeTra.ObjectModel.Base.CollectionBase collection, RenbeTra.ObjectModel.Base.ItemBase item)
		{
			if(item is RenbeTra.Automation.Tab) CloseTab((RenbeTra.Automation.Tab)item);
		}

        private void Tabs_OnSelectionChanged(RenbeTra.ObjectModel.Base.CollectionBase collection, RenbeTra.ObjectModel.Base.ItemBase item)
        {
            RenbeTra.Automation.Tab selTab = item as RenbeTra.Automation.Tab;
            if (selTab != null && item.Selected) ShowTab((RenbeTra.Automation.Tab)item);
        }

        private void Tabs_OnShow(RenbeTra.ObjectModel.Base.ItemBase item)
        {
            if (item is RenbeTra.Automation.Tab) ShowTab((RenbeTra.Automation.Tab)item);
        }

		private void ShowTab(RenbeTra.Automation.Tab tab)
	    {
 		    TD.SandDock.DockControl dock = FindDockControlForTab(tab);
		    if(dock != null) 
		    {
			    if(!dock.Visible) dock.Activate();
		    }
		    else CreateNewTab(tab);
	    }


		private void CreateNewTab(RenbeTra.Automation.Tab tab)
		{
			RenbeTra.UI.ctlDesigner ctlDesigner = new ctlDesigner(tab);
            TD.SandDock.DockControl newDoc = new DockControl(ctlDesigner, tab.Name);
			newDoc.Guid = System.Guid.NewGuid();	
			newDoc.Name = newDoc.Guid.ToString();	

			newDoc.Closing +=new System.ComponentModel.CancelEventHandler(newDoc_Closing);
			newDoc.Closed +=new EventHandler(newDoc_Closed);
			newDoc.VisibleChanged +=new EventHandler(newDoc_VisibleChanged);
			newDoc.Enter +=new EventHandler(newDoc_Enter);
			
			doc.AddDocument(newDoc);

			ctlDesigner.Initialize();
		}

		private void CloseTab(RenbeTra.Automation.Tab tab)
		{
			TD.SandDock.DockControl dock = FindDockControlForTab(tab);
			if(dock != null) 
			{
                tab.Diagram.Visible = false;
				CloseDock(dock);
			}
		}

		private void CloseDock(TD.SandDock.DockControl dock)
		{
			foreach(Control ctl in dock.Controls)
			{
				ctl.Dispose();
			}
			dock.Close();
			dock.Dispose();
		}

        private void Diagrams_OnShow(RenbeTra.ObjectModel.Base.ItemBase item)
        {
            if (item is RenbeTra.ObjectModel.Diagram)
            {
                ShowDiagram((RenbeTra.ObjectModel.Diagram)item);
            }
        }

		private void ShowDiagram(RenbeTra.ObjectModel.Diagram diagram)
		{
			RenbeTra.Automation.Tab tab = RenbeTra.Automation._Application.Tabs.GetTabForDiagram(diagram);
			if(tab != null) ShowTab(tab);
			else CreateNewTab(diagram);
		}

		private void CreateNewTab(RenbeTra.ObjectModel.Diagram diagram)
		{
			RenbeTra.Automation.Tab tab = RenbeTra.Automation._Application.Tabs.New(diagram.Name, diagram);
            RenbeTra.Automation._Application.Tabs.Add(tab);
			ShowTab(tab);
		}

		private TD.SandDock.DockControl FindDockControlForTab(RenbeTra.Automation.Tab tab)
		{
			foreach(Control ctl in doc.Controls)
			{
				if(ctl is TD.SandDock.DockControl)
				{
					TD.SandDock.DockControl dockControl = ctl as TD.SandDock.DockControl;
					if(FindTabForDock(dockControl) == tab) return dockControl;
				}
			}
		
			return null;
		}

		private RenbeTra.Automation.Tab FindTabForDock(TD.SandDock.DockControl dockControl)
		{
			foreach(Control ctl in dockControl.Controls)
			{
				if(ctl is RenbeTra.UI.ctlDesigner)
				{
					RenbeTra.UI.ctlDesigner ctlDesign = ctl as RenbeTra.UI.ctlDesigner;
					return ctlDesign.Tab;
				}
			}
		
			return null;
		}

		private void CloseDiagram(RenbeTra.ObjectModel.Diagram diagram)
		{
            RenbeTra.Automation.Tab tab = RenbeTra.Automation._Application.Tabs.GetTabForDiagram(diagram);
            RenbeTra.Automation._Application.Tabs.Remove(tab);
		}

		private bool CheckDirty(TD.SandDock.DockControl dock)
		{
			RenbeTra.Automation.Tab tab = FindTabForDock(dock);
			if(tab == null) return false; //in rare cases through enter event, this event is raised when there is no tab for the dock.
			if(tab.Diagram == null)  return false;
			
			if(tab.Diagram.IsDirty ||tab.Diagram.Model.IsDirty)
			{
				System.Windows.Forms.DialogResult result = RenbeTra.Automation._Application.ShowMessage(System.String.Format(RenbeTra.Automation.StringResources.CloseSaveWarning, tab.Diagram.Name), "Warning", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button2);
                if(System.Windows.Forms.DialogResult.Yes == result) 
					return false; //save succeeds
				else
					return true; //save fails
			}
			else return false; //no dirty changes, no save.
		}
		private void newDoc_Enter(object sender, System.EventArgs e)
		{
			SelectCurrentDiagram((TD.SandDock.DockControl)sender);
		}

		private void SelectCurrentDiagram(TD.SandDock.DockControl dock)
		{
			if(dock.Visible)
			{
				RenbeTra.Automation.Tab tab = FindTabForDock(dock);

				if(tab != null && !tab.Diagram.Selected)
				{
					tab.Diagram.Selected = true;
					tab.Diagram.Show();
				} 
			}
			else
			{
                RenbeTra.Automation.Tab tab = FindTabForDock(dock);
                if (tab != null && tab.Diagram.Selected)
                {
                    tab.Diagram.Selected = false;
                }
			}
		}

		private void AttachPropertyGridEvents()
		{
			RenbeTra.Automation._Application.OnShowProperty +=new RenbeTra.Automation._Application.ShowPropertyHandler(SmartApplication_OnShowProperty);
		}

		private void AttachDrawingModeEvents()
		{
		}


		private void dctToolbox_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		
		}

		/// <summary>
		/// A document the user closed drops its tab and its designer, so reopening the diagram
		/// builds them anew.
		/// </summary>
		private void newDoc_Closed(object sender, EventArgs e)
		{
			TD.SandDock.DockControl dock = (TD.SandDock.DockControl)sender;
			RenbeTra.Automation._Application.Tabs.Remove(FindTabForDock(dock));
			dock.Dispose();
		}

		private void newDoc_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			TD.SandDock.DockControl dock = (TD.SandDock.DockControl)sender;
			e.Cancel = CheckDirty(dock);

            //need to make diagram unselected because dock Closing does not really cancels set selection directly
            RenbeTra.Automation.Tab tab = FindTabForDock(dock);
            if (tab != null) tab.Diagram.Visible = false;
		}

		private void newDoc_VisibleChanged(object sender, EventArgs e)
		{
			DockControl dock = (DockControl)sender;
			if (dock.Visible && dock.Closable)
			{
				SelectCurrentDiagram(dock);
			}
		}

		private void SmartApplication_OnShowProperty(System.Collections.ArrayList objects, bool forceShowPropertiesWindow)
		{
			if(objects == null || objects.Count == 0) propertyGrid.SelectedObject = null;
			else if(objects.Count > 1) propertyGrid.SelectedObjects = objects.ToArray();
			else if(1 == objects.Count) propertyGrid.SelectedObject = objects[0];

			if(forceShowPropertiesWindow)
			{
				dctProperties.Show();
				dctProperties.Activate();
			}
		}

		private void ctlCenterPart_Load(object sender, System.EventArgs e)
		{
			AttachTabCollectionEvents();
			AttachDiagramCollectionEvents();
			AttachPropertyGridEvents();
			AttachDrawingModeEvents();
			AttachUIServices();
		}

        private void AttachUIServices()
        {
            RenbeTra.Automation._Application.OnAddDock +=new RenbeTra.Automation._Application.AddDockHandler(SmartApplication_OnAddDock);
            RenbeTra.Automation._Application.OnRemoveDock +=new RenbeTra.Automation._Application.RemoveDockHandler(SmartApplication_OnRemoveDock);
        }

        private void RemoveUIServices()
        {
            RenbeTra.Automation._Application.OnAddDock -= new RenbeTra.Automation._Application.AddDockHandler(SmartApplication_OnAddDock);
            RenbeTra.Automation._Application.OnRemoveDock -= new RenbeTra.Automation._Application.RemoveDockHandler(SmartApplication_OnRemoveDock);
        }

        private void Diagrams_OnRemove(RenbeTra.ObjectModel.Base.CollectionBase collection, RenbeTra.ObjectModel.Base.ItemBase item)
        {
            if (item is RenbeTra.ObjectModel.Diagram)
                CloseDiagram((RenbeTra.ObjectModel.Diagram)item);
        }


		private System.Windows.Forms.Control SmartApplication_OnAddDock(string dockName, string dockText, System.Windows.Forms.Control c)
		{
			foreach(TD.SandDock.DockControl d in sandDockManager1.GetDockControls())
			{
				if(d.Name == dockName)
				{
					d.Open(TD.SandDock.DockLocation.Right);
					return null;
				}
			}

			c.Dock = System.Windows.Forms.DockStyle.Fill;
			TD.SandDock.DockControl thisDock = new TD.SandDock.DockControl(c, dockName); 
			thisDock.Name = dockName;
			thisDock.Manager = sandDockManager1;
			
			thisDock.Open(TD.SandDock.DockLocation.Right);

			return thisDock;
		}

		private void SmartApplication_OnRemoveDock(string dockName)
		{
			TD.SandDock.DockControl control = null;
			foreach(System.Windows.Forms.Control c in sandDockManager1.GetDockControls())
			{
				if(c.Name == dockName) control = (DockControl)c;

			}
			if(control != null) control.Parent.Controls.Remove(control);
		}

		private void leftSandDock_ParentChanged(object sender, System.EventArgs e)
		{
			sandDockManager1.OwnerForm = ParentForm;
		}
	}
}
