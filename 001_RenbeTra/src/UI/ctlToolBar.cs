/*
 * Shows one navigation pane for each tool box in the application's ToolBoxes collection, inside a
 * NavigationBar that fills the control, and keeps those panes in step with the model. Initialize
 * throws away the panes built by the designer, rebuilds them from the collection and selects the
 * first tool box. The Load handler subscribes to collection events, so later adds, renames,
 * removals and selections of tool boxes, and shows or selections of diagrams, are reflected in the
 * bar. A pane is tied to its tool box only through the ToolBox property of the ctlToolBox inside
 * it, so lookups in both directions scan the bar's controls. A pane becoming visible or hidden
 * writes back to its tool box's Selected flag.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using RenbeTra.Designer.Component;
using RenbeTra.Detection;
using TD.Eyefinder;


namespace RenbeTra.UI
{
	/// <summary>
	/// Summary description for ctlToolBar.
	/// </summary>
	public class ctlToolBar : System.Windows.Forms.UserControl
	{
		private TD.Eyefinder.NavigationBar finder;
		private TD.Eyefinder.NavigationPane navPaneClass;
		private TD.Eyefinder.NavigationPane nacPaneUseCase;

	
		private TD.Eyefinder.NavigationPane nacPaneSequence;
		private TD.Eyefinder.NavigationPane nacPaneComponent;
		private ctlToolBox ctlClassPalette1;
		private System.ComponentModel.Container components = null;
	

		#region Constructors
		public ctlToolBar()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		} 
		#endregion

		#region Public Methods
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
		#endregion

		#region Initialize Methods

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ctlToolBar));
			this.finder = new TD.Eyefinder.NavigationBar();
			this.nacPaneComponent = new TD.Eyefinder.NavigationPane();
			this.nacPaneSequence = new TD.Eyefinder.NavigationPane();
			this.nacPaneUseCase = new TD.Eyefinder.NavigationPane();
			this.navPaneClass = new TD.Eyefinder.NavigationPane();
			this.ctlClassPalette1 = new RenbeTra.UI.ctlToolBox();
			this.finder.SuspendLayout();
			this.SuspendLayout();
			// 
			// finder
			// 
			this.finder.Controls.Add(this.nacPaneComponent);
			this.finder.Controls.Add(this.nacPaneSequence);
			this.finder.Controls.Add(this.nacPaneUseCase);
			this.finder.Controls.Add(this.navPaneClass);
			this.finder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.finder.HeaderFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.finder.Location = new System.Drawing.Point(0, 0);
			this.finder.Name = "finder";
			this.finder.PaneFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.finder.SelectedPane = this.nacPaneSequence;
			this.finder.ShowPanes = 4;
			this.finder.Size = new System.Drawing.Size(144, 328);
			this.finder.TabIndex = 15;
			this.finder.Text = "Toolbar";
		// 
		// nacPaneComponent
		// 
		this.nacPaneComponent.LargeImage = ((System.Drawing.Image)(resources.GetObject("nacPaneComponent.LargeImage")));
		this.nacPaneComponent.Location = new System.Drawing.Point(1, 26);
		this.nacPaneComponent.Name = "nacPaneComponent";
		this.nacPaneComponent.Size = new System.Drawing.Size(142, 175);
		this.nacPaneComponent.TabIndex = 11;
		this.nacPaneComponent.Text = "Activity";
		// 
		// nacPaneSequence
		// 
		this.nacPaneSequence.LargeImage = ((System.Drawing.Image)(resources.GetObject("nacPaneSequence.LargeImage")));
		this.nacPaneSequence.Location = new System.Drawing.Point(1, 26);
		this.nacPaneSequence.Name = "nacPaneSequence";
		this.nacPaneSequence.Size = new System.Drawing.Size(142, 175);
		this.nacPaneSequence.TabIndex = 10;
		this.nacPaneSequence.Text = "Collaboration";
		// 
		// nacPaneUseCase
		// 
		this.nacPaneUseCase.LargeImage = ((System.Drawing.Image)(resources.GetObject("nacPaneUseCase.LargeImage")));
		this.nacPaneUseCase.Location = new System.Drawing.Point(1, 26);
		this.nacPaneUseCase.Name = "nacPaneUseCase";
		this.nacPaneUseCase.Size = new System.Drawing.Size(142, 175);
		this.nacPaneUseCase.TabIndex = 9;
		this.nacPaneUseCase.Text = "Use case";
		// 
		// navPaneClass
		// 
		this.navPaneClass.LargeImage = ((System.Drawing.Image)(resources.GetObject("navPaneClass.LargeImage")));
		this.navPaneClass.Location = new System.Drawing.Point(1, 26);
		this.navPaneClass.Name = "navPaneClass";
		this.navPaneClass.Size = new System.Drawing.Size(142, 175);
		this.navPaneClass.TabIndex = 8;
		this.navPaneClass.Text = "Class ";
		// 
		// ctlClassPalette1
		// 
		this.ctlClassPalette1.BackColor = System.Drawing.Color.WhiteSmoke;
		this.ctlClassPalette1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.ctlClassPalette1.Location = new System.Drawing.Point(0, 0);
		this.ctlClassPalette1.Name = "ctlClassPalette1";
		this.ctlClassPalette1.Size = new System.Drawing.Size(142, 135);
		this.ctlClassPalette1.TabIndex = 0;
		this.ctlClassPalette1.ToolBox = null;
		// 
		// ctlToolBar
		// 
		this.Controls.Add(this.finder);
		this.Name = "ctlToolBar";
		this.Size = new System.Drawing.Size(144, 328);
		this.Load += new System.EventHandler(this.ctlToolBar_Load);
		this.finder.ResumeLayout(false);
		this.ResumeLayout(false);

	}
		#endregion

		#endregion

		public void Initialize()
		{
			LoadAllToolBoxes();

			// Index 0 assumes the collection holds at least one tool box, and the selection is
			// made only after LoadAllToolBoxes has created every pane.
			Automation._Application.ToolBoxes[0].Selected = true;
		}

		#region Methods

		private void LoadAllToolBoxes()
		{
			// Clearing drops the panes built by the designer or an earlier load, disposed with
			// their tool box controls, so the finder only ever holds one pane per model tool box,
			// created in the order of ToolBoxes.
			for (int i = this.finder.Controls.Count - 1; i >= 0; i--)
				this.finder.Controls[i].Dispose();
			this.finder.Controls.Clear();

			foreach (Automation.ToolBox box in Automation._Application.ToolBoxes)
				AddToolBox(box);				
		}
		#endregion

		#region Binding Events
		/// <summary>
		/// Runs only from the Load handler, so model events raised before the control first loads
		/// are not reflected here; Initialize reads the collection directly instead.
		/// </summary>
		private void BindEvents()
		{
			// Toolboxes
			Automation._Application.ToolBoxes.OnItemCollectionAdd +=new RenbeTra.ObjectModel.Base.CollectionAddHandler(ToolBoxes_OnAdd);
			Automation._Application.ToolBoxes.OnItemChange += new RenbeTra.ObjectModel.Base.ItemChangeHandler(ToolBoxes_OnChange);
			Automation._Application.ToolBoxes.OnItemCollectionClear += new RenbeTra.ObjectModel.Base.CollectionClearHandler(ToolBoxes_OnClear);
			Automation._Application.ToolBoxes.OnItemDetach +=new RenbeTra.ObjectModel.Base.ItemDetachHandler(ToolBoxes_OnDetach);
			Automation._Application.ToolBoxes.OnItemCollectionRemove +=new RenbeTra.ObjectModel.Base.CollectionRemoveHandler(ToolBoxes_OnRemove);
			Automation._Application.ToolBoxes.OnSelectionChanged +=new RenbeTra.ObjectModel.Base.SelectionChangeHandler(ToolBoxes_OnSelectionChanged);
			Automation._Application.ToolBoxes.OnItemShow +=new RenbeTra.ObjectModel.Base.ItemShowHandler(ToolBoxes_OnShow);
			
			// Diagrams
			Automation._Application.Project.Diagrams.OnItemShow += new RenbeTra.ObjectModel.Base.ItemShowHandler(Diagrams_OnShow);
			Automation._Application.Project.Diagrams.OnSelectionChanged += new RenbeTra.ObjectModel.Base.SelectionChangeHandler(Diagrams_OnSelectionChanged);
		}

		// ToolBoxes event handlers
		private void ToolBoxes_OnAdd(ObjectModel.Base.CollectionBase collection, ObjectModel.Base.ItemBase item)
		{
			if (item is Automation.ToolBox)
				AddToolBox((Automation.ToolBox)item);
		}

		private void ToolBoxes_OnChange(ObjectModel.Base.ItemBase item, string changeType)
		{
			if (item is Automation.ToolBox)
				UpdateToolBox((Automation.ToolBox)item);
		}

		private void ToolBoxes_OnClear(ObjectModel.Base.CollectionBase collection)
		{
			// Nothing.
		}

		private void ToolBoxes_OnDetach(ObjectModel.Base.ItemBase item)
		{
			// Nothing.
		}

		private void ToolBoxes_OnRemove(ObjectModel.Base.CollectionBase collection, ObjectModel.Base.ItemBase item)
		{
			if (item is Automation.ToolBox)
				RemoveToolBox((Automation.ToolBox)item);
		}

		private void ToolBoxes_OnSelectionChanged(ObjectModel.Base.CollectionBase collection, ObjectModel.Base.ItemBase item)
		{
			// Only a newly selected tool box moves the bar; deselection events are ignored,
			// because bringing another pane forward is what replaces the old one.
			if (item is Automation.ToolBox && item.Selected)
				ShowToolBox((Automation.ToolBox)item);
		}

		private void ToolBoxes_OnShow(ObjectModel.Base.ItemBase item)
		{
			if (item is Automation.ToolBox)
				ShowToolBox((Automation.ToolBox)item);
		}

		private void ShowDiagramToolBox(ObjectModel.Diagram diagram)
		{
			// The tool box is looked up by the diagram's Type value, so each diagram type picks
			// one entry of ToolBoxes.
			Automation.ToolBox box = Automation._Application.ToolBoxes[diagram.Type];
			box.Selected = true;
			box.NotifySelect();
		}

		private void ShowToolBox(Automation.ToolBox box)
		{
			if (box.Selected) // It shouldn't be, but we'll check anyway...
			{
				NavigationPane navPane = FindNavigationPaneForToolBox(box);
				if (navPane != null)
					this.finder.SelectedPane = navPane;
			}
		}

		private void UpdateToolBox(Automation.ToolBox box)
		{
			NavigationPane navPane = FindNavigationPaneForToolBox(box);
			// A tool box that has no pane is ignored here and in the other lookups, with no error.
			if (navPane != null)
			{
				navPane.Text = box.Name;
				navPane.Enabled = box.Enabled;
				navPane.Visible= box.Visible;
			}
		}

		private void RemoveToolBox(Automation.ToolBox box)
		{
			NavigationPane navPane = FindNavigationPaneForToolBox(box);
			if (navPane != null)
			{
				this.finder.Controls.Remove(navPane);
				// Disposing the pane also disposes the ctlToolBox it contains.
				navPane.Dispose();
			}
		}

		private void AddToolBox(Automation.ToolBox box)
		{

			this.finder.SuspendLayout();


			NavigationPane navPane = new NavigationPane();
			// We don't want .NET to call our initialize methods before we're done with the items!
			navPane.SuspendLayout();

			navPane.Text = box.Name;
			// The pane is named after the tool box's DiagramType, while its header text shows the
			// tool box's Name.
			navPane.Name = box.DiagramType.ToString();


			navPane.LargeImage = Automation.Helper.WinFormsUtility.GetImage(box.IconName);
			navPane.SmallImage = Automation.Helper.WinFormsUtility.GetImage(box.IconName);


			// The handler is attached before the ctlToolBox is added, so it also runs for
			// visibility changes while the pane is still empty.
			navPane.VisibleChanged += new EventHandler(pane_VisibleChanged);
				
			this.finder.Controls.Add(navPane);
			
			ctlToolBox newToolBox = new ctlToolBox();
			navPane.Controls.Add(newToolBox);
			// Initialize runs only after the ctlToolBox is inside the pane, so until this line
			// neither Find method can match this pane to its tool box.
			newToolBox.Initialize(box);
			newToolBox.Dock = DockStyle.Fill;


			navPane.ResumeLayout();
			// ShowPanes follows the pane count after every add; for example, it becomes 4 once the
			// fourth tool box is added.
			this.finder.ShowPanes = this.finder.Controls.Count ;
			this.finder.ResumeLayout(true);
		}

		/// <summary>
		/// Returns the first pane that holds a ctlToolBox whose ToolBox equals the given box
		/// (compared with ==), or null; every call walks all panes and their children.
		/// </summary>
		private NavigationPane FindNavigationPaneForToolBox(Automation.ToolBox box)
		{
			foreach (Control con in this.finder.Controls)
			{
				if (con is NavigationPane)
				{
					NavigationPane navPane = con as NavigationPane ;
					foreach (Control toolbox in navPane.Controls)
					{
						if (toolbox is ctlToolBox)
						{
							ctlToolBox cToolBox = toolbox as ctlToolBox ;
							if (cToolBox.ToolBox == box)
								return navPane ;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the ToolBox of the first ctlToolBox child. This is null both when the pane has
		/// no such child and when that child has not been initialized yet.
		/// </summary>
		private Automation.ToolBox FindToolBoxForNavigationPane(NavigationPane navPane)
		{
			foreach (Control toolbox in navPane.Controls)
			{
				if (toolbox is ctlToolBox)
				{
					ctlToolBox cToolBox = toolbox as ctlToolBox ;
					return cToolBox.ToolBox;
				}
			}
			return null;
		}
		#endregion

		#region Event Handlers

		private void ctlToolBar_Load(object sender, System.EventArgs e)
		{
			BindEvents();
		}

		private void pane_VisibleChanged(object sender, EventArgs e)
		{
			NavigationPane pane = (NavigationPane)sender;
			Automation.ToolBox box = FindToolBoxForNavigationPane(pane);
			// A pane whose visibility changes as it is added to the finder holds no tool box
			// control yet, and is left alone.
			if (box != null)
				box.Selected = pane.Visible;
		}

		private void Diagrams_OnShow(ObjectModel.Base.ItemBase item)
		{
			if (item is ObjectModel.Diagram)
				ShowDiagramToolBox((ObjectModel.Diagram)item);
		}

		private void Diagrams_OnSelectionChanged(ObjectModel.Base.CollectionBase collection, ObjectModel.Base.ItemBase item)
		{
			// Diagrams follow the same rule as tool boxes: only a selection, never a deselection,
			// moves the bar to a tool box.
			if (item is ObjectModel.Diagram && item.Selected)
				ShowDiagramToolBox((ObjectModel.Diagram)item);
		}

		#endregion
	

	

	}
}
