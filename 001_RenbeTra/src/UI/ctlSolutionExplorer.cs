/*
 * Shows the current project as a tree of diagram-type folders, each holding one node per diagram,
 * and keeps the tree and the object model in step in both directions. Initialize builds the tree
 * from Automation._Application.Project, and after Load the Diagrams collection events add, remove,
 * select or rebuild nodes. ProjectNode and DiagramNode each listen to their model item's change
 * and select events to refresh their label and the tree selection, while tree selection and label
 * edits are written back into the model. Each node carries a PropertyBag whose get and set
 * callbacks read and write the model item, and this bag is what ShowProperties receives. The
 * context menu acts on the selected node, which a right click sets first.
 */
using System;
using System.Drawing;
using RenbeTra.ObjectModel;
using RenbeTra.ObjectModel.Base;
using RenbeTra.Designer.Component.Utilities;
using System.ComponentModel;
using System.Windows.Forms;

namespace RenbeTra.UI
{
	public class ctlSolutionExplorer : UserControl
	{
		#region Inner Classes

		/// <summary>
		/// Tree node bound to the project; its label is refreshed from Project.Name whenever the
		/// project raises OnChange.
		/// </summary>
		private class ProjectNode : TreeNode
		{
			#region Constants

			private const String NAME = "Name";
			private const String CATEGORY = "Appearance";

			#endregion

			#region Fields

			public ObjectModel.Project Project;

			#endregion

			#region Properties

			private PropertyBag _PropertyBag;

			public PropertyBag PropertyBag
			{
				get
				{
					return this._PropertyBag;
				}
			}

			#endregion

			#region Constructor

			public ProjectNode(ObjectModel.Project project) :
				base(Automation. _Application.Project.Name)
			{
				this.Project = project;

				this.BindEvents();
				this.CreatePropertyBag();
			}
			#endregion

			#region Methods

			/// <summary>
			/// Builds a bag with a single Name property; the GetValue handler answers with the
			/// current Project.Name, so the value reflects renames made after the bag was built.
			/// </summary>
			private void CreatePropertyBag()
			{
				PropertyBag propBag = new PropertyBag();
				propBag.DefaultProperty = NAME;

				PropertySpec p = new PropertySpec(NAME,
										typeof(String),
										CATEGORY,
										"Name of the diagram",
										this.Project.Name);
				propBag.Properties.Add (p);

				propBag.GetValue += new PropertySpecEventHandler(propBag_GetValue);
				propBag.SetValue += new PropertySpecEventHandler(propBag_SetValue);

				this._PropertyBag = propBag;
			}

			private void propBag_GetValue(object sender, PropertySpecEventArgs e)
			{
				if (NAME == e.Property.Name)
					e.Value = this.Project.Name;
			}

			/// <summary>
			/// A blank name is dropped but NotifyChange still runs, so listeners such as
			/// Project_OnChange can restore the label from the unchanged name; e.g. "   " trims to
			/// length 0 and Name keeps its old value.
			/// </summary>
			private void propBag_SetValue(object sender, PropertySpecEventArgs e)
			{
				if (NAME == e.Property.Name)
				{
					String newvalue = (String)e.Value;

					if (newvalue.Trim().Length > 0)
						this.Project.Name = newvalue;

					this.Project.NotifyChange(NAME);
				}
			}

			public void BindEvents()
			{
				this.Project.OnChange +=new ItemChangeHandler(Project_OnChange);
				this.Project.OnSelect +=new ItemSelectHandler(Project_OnSelect);
			}

			public void UnbindEvents()
			{
				this.Project.OnChange -=new ItemChangeHandler(Project_OnChange);
				this.Project.OnSelect -=new ItemSelectHandler(Project_OnSelect);
			}

			/// <summary>
			/// Once the node has left its TreeView, the first event unhooks both handlers and does
			/// nothing else, so the project stops calling into a detached node.
			/// </summary>
			private void Project_OnChange(ItemBase item, String changeType)
			{
				if (base.TreeView == null)
				{
					this.UnbindEvents();
					return;
				}

				if (item is ObjectModel.Project)
				{
					base.Text = this.Project.Name;
				}
			}

			/// <summary>
			/// The SelectedNode comparisons stop a round trip: treSolution_AfterSelect sets
			/// Project.Selected, and if that raises OnSelect again, the node is already selected
			/// and the assignment is skipped.
			/// </summary>
			private void Project_OnSelect(ItemBase item)
			{
				if (base.TreeView == null)
				{
					this.UnbindEvents();
					return;
				}

				if (item is ObjectModel.Project)
				{
					if (item.Selected)
					{
						if (base.TreeView.SelectedNode != this)
							base.TreeView.SelectedNode = this;

                        Automation._Application.ShowProperties(this.PropertyBag , false);
					}
					else
					{
						if (base.TreeView.SelectedNode == this)
							base.TreeView.SelectedNode = null;
					}
				}
			}
			#endregion
		}

		/// <summary>
		/// Tree node for one diagram, drawn with ilSolutionTree images 2 and 3; its bag offers Name
		/// as editable and Type and Is Changed as read-only.
		/// </summary>
		private class DiagramNode : TreeNode
		{
			#region Constants

			private const String NAME = "Name";
			private const String TYPE = "Type";
			private const String IS_CHANGED = "Is Changed";
			private const String CATEGORY = "Appearance";

			#endregion

			#region Fields

			public ObjectModel.Diagram Diagram;

			#endregion

			#region Properties

			private PropertyBag _PropertyBag;

			public PropertyBag PropertyBag
			{
				get
				{
					return this._PropertyBag;
				}
			}

			#endregion

			#region Constructor

			public DiagramNode(ObjectModel.Diagram diagram) :
				base(diagram.Name)
			{
				this.Diagram = diagram;
				base.Text = diagram.Name;
				base.ImageIndex = 2;
				base.SelectedImageIndex = 3;

				this.BindEvents();
				this.CreatePropertyBag();
			}
			#endregion

			#region Methods

			private void CreatePropertyBag()
			{
				PropertyBag propBag = new PropertyBag();
				propBag.DefaultProperty = NAME;

				PropertySpec p = new PropertySpec(NAME,
										typeof(String),
										CATEGORY,
										"Name of the diagram",
										this.Diagram.Name);
				propBag.Properties.Add (p);

				PropertySpec p2 = new PropertySpec(TYPE,
													typeof(DiagramTypeEnum),
													CATEGORY,
													"Type of the diagram",
													this.Diagram.Type);
				// ReadOnlyAttribute.Yes makes the property grid show Type without allowing edits;
				// propBag_SetValue handles only Name in any case.
				p2.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
				propBag.Properties.Add (p2);

				PropertySpec p3 = new PropertySpec(IS_CHANGED,
													typeof(bool),
													CATEGORY,
													"Indicates whether the diagram is changed and save is pending",
													this.Diagram.IsDirty);
				p3.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
				propBag.Properties.Add (p3);

				propBag.GetValue += new PropertySpecEventHandler(propBag_GetValue);
				propBag.SetValue += new PropertySpecEventHandler(propBag_SetValue);

				this._PropertyBag = propBag;
			}

			private void BindEvents()
			{
				this.Diagram.OnChange +=new ItemChangeHandler(Diagram_OnChange);
				this.Diagram.OnSelect +=new ItemSelectHandler(Diagram_OnSelect);
			}

			/// <summary>
			/// Unlike ProjectNode, there is no TreeView check here, and the label is taken from the
			/// item argument rather than the Diagram field.
			/// </summary>
			private void Diagram_OnChange(ItemBase item, String changeType)
			{
				if (item is ObjectModel.Diagram)
				{
					ObjectModel.Diagram d = (ObjectModel.Diagram)item;
					base.Text = d.Name;
				}
			}

			/// <summary>
			/// When the node has no TreeView, the selection steps are skipped but the property bag
			/// is still shown.
			/// </summary>
			private void Diagram_OnSelect(ItemBase item)
			{
				if (item is ObjectModel.Diagram)
				{
					if (item.Selected)
					{
						if (base.TreeView != null && base.TreeView.SelectedNode != this)
							base.TreeView.SelectedNode = this;

                        Automation._Application.ShowProperties(this.PropertyBag, false);
					}
					else
					{
						if (base.TreeView != null && base.TreeView.SelectedNode == this)
							base.TreeView.SelectedNode = null;
					}
				}
			}

			/// <summary>
			/// Every value is read fresh, so Is Changed reports IsDirty at the moment of the read,
			/// not at bag creation.
			/// </summary>
			private void propBag_GetValue(object sender, PropertySpecEventArgs e)
			{
				if (NAME == e.Property.Name)
					e.Value = this.Diagram.Name;
				else if (TYPE == e.Property.Name)
					e.Value = this.Diagram.Type;
				else if (IS_CHANGED == e.Property.Name)
					e.Value = this.Diagram.IsDirty;
			}

			/// <summary>
			/// Same blank-name rule as ProjectNode: whitespace-only input leaves Name unchanged,
			/// yet NotifyChange still fires.
			/// </summary>
			private void propBag_SetValue(object sender, PropertySpecEventArgs e)
			{
				if (NAME == e.Property.Name)
				{
					String newvalue = (String)e.Value;

					if (newvalue.Trim().Length > 0)
						this.Diagram.Name = newvalue;

					this.Diagram.NotifyChange(NAME);
				}
			}

			#endregion
		}

		#endregion

		#region Fields

		/// <summary>
		/// After InitTree this holds one root ProjectNode, with the folders and DiagramNodes
		/// beneath it.
		/// </summary>
		private System.Windows.Forms.TreeView treSolution;

		private System.Windows.Forms.ImageList ilSolutionTree;
		private System.Windows.Forms.ContextMenu mnuDiagram;
		private System.Windows.Forms.MenuItem mnuAddNewItem;
		private System.Windows.Forms.MenuItem mnuDeleteItem;
		private System.Windows.Forms.MenuItem mnuRenameItem;
		private System.Windows.Forms.MenuItem mnuOpen;
		private System.Windows.Forms.MenuItem mnuProperties;
		private System.Windows.Forms.MenuItem menuItem2;
		
		private System.ComponentModel.IContainer components;

		#endregion

		#region Constructor

		/// <summary>
		/// Only builds the controls; the tree is filled by Initialize, and model events are wired
		/// on Load.
		/// </summary>
		public ctlSolutionExplorer()
		{
			// This call is required by the Windows.Forms Designer.
			this.InitializeComponent();
		}

		#endregion

		#region Methods

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Intialize FormComponents

		/// <summary>
		/// The sample nodes added here are discarded when InitTree clears the tree.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ctlSolutionExplorer));
			this.treSolution = new System.Windows.Forms.TreeView();
			this.ilSolutionTree = new System.Windows.Forms.ImageList(this.components);
			this.mnuDiagram = new System.Windows.Forms.ContextMenu();
			this.mnuAddNewItem = new System.Windows.Forms.MenuItem();
			this.mnuOpen = new System.Windows.Forms.MenuItem();
			this.mnuDeleteItem = new System.Windows.Forms.MenuItem();
			this.mnuRenameItem = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuProperties = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// treSolution
			// 
			this.treSolution.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treSolution.ContextMenu = this.mnuDiagram;
			this.treSolution.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treSolution.FullRowSelect = true;
			this.treSolution.HideSelection = false;
			this.treSolution.HotTracking = true;
			this.treSolution.ImageList = this.ilSolutionTree;
			this.treSolution.Location = new System.Drawing.Point(0, 0);
			this.treSolution.Name = "treSolution";
			this.treSolution.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																					new System.Windows.Forms.TreeNode("Solution - \'RenbeTra\' (5 diagrams)", 4, 4, new System.Windows.Forms.TreeNode[] {
																																																							   new System.Windows.Forms.TreeNode("Use Case Diagram", 1, 0, new System.Windows.Forms.TreeNode[] {
																																																																													   new System.Windows.Forms.TreeNode("New Use Case Diagram")}),
																																																							   new System.Windows.Forms.TreeNode("Class Diagrams", 1, 0, new System.Windows.Forms.TreeNode[] {
																																																																											new System.Windows.Forms.TreeNode("New Class Diagram", 2, 3)})})});
			this.treSolution.Size = new System.Drawing.Size(150, 93);
			this.treSolution.TabIndex = 0;
			this.treSolution.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treSolution_MouseDown);
			this.treSolution.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treSolution_MouseUp);
			this.treSolution.DoubleClick += new System.EventHandler(this.treSolution_DoubleClick);
			this.treSolution.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treSolution_AfterSelect);
			this.treSolution.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treSolution_BeforeSelect);
			this.treSolution.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treSolution_AfterLabelEdit);
			// 
			// mnuDiagram
			// 
			this.mnuDiagram.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuAddNewItem,
																					   this.mnuOpen,
																					   this.mnuDeleteItem,
																					   this.mnuRenameItem,
																					   this.menuItem2,
																					   this.mnuProperties});
			this.mnuDiagram.Popup += new System.EventHandler(this.mnuDiagram_Popup);
			// 
			// mnuAddNewItem
			// 
			this.mnuAddNewItem.Index = 0;
			this.mnuAddNewItem.Shortcut = System.Windows.Forms.Shortcut.Ins;
			this.mnuAddNewItem.Text = "Add New";
			this.mnuAddNewItem.Click += new System.EventHandler(this.mnuAddNewItem_Click);
			// 
			// mnuOpen
			// 
			this.mnuOpen.DefaultItem = true;
			this.mnuOpen.Index = 1;
			this.mnuOpen.Shortcut = System.Windows.Forms.Shortcut.F3;
			this.mnuOpen.Text = "Open";
			this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
			// 
			// mnuDeleteItem
			// 
			this.mnuDeleteItem.Index = 2;
			this.mnuDeleteItem.Shortcut = System.Windows.Forms.Shortcut.Del;
			this.mnuDeleteItem.Text = "Delete";
			this.mnuDeleteItem.Click += new System.EventHandler(this.mnuDeleteItem_Click);
			// 
			// mnuRenameItem
			// 
			this.mnuRenameItem.Index = 3;
			this.mnuRenameItem.Shortcut = System.Windows.Forms.Shortcut.F2;
			this.mnuRenameItem.Text = "Rename";
			this.mnuRenameItem.Click += new System.EventHandler(this.mnuRenameItem_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 4;
			this.menuItem2.Text = "-";
			// 
			// mnuProperties
			// 
			this.mnuProperties.Index = 5;
			this.mnuProperties.Shortcut = System.Windows.Forms.Shortcut.F4;
			this.mnuProperties.Text = "Properties";
			this.mnuProperties.Click += new System.EventHandler(this.mnuProperties_Click);
			// 
			// ilSolutionTree
			// 
			this.ilSolutionTree.ImageSize = new System.Drawing.Size(16, 16);
			this.ilSolutionTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilSolutionTree.ImageStream")));
			this.ilSolutionTree.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ctlSolutionExplorer
			// 
			this.Controls.Add(this.treSolution);
			this.Name = "ctlSolutionExplorer";
			this.Size = new System.Drawing.Size(150, 93);
			this.Load += new System.EventHandler(this.ctlSolutionExplorer_Load);
			this.ResumeLayout(false);

		}

		#endregion

	
		#region Helpers

		public void Initialize()
		{
			this.InitTree();
		}

		/// <summary>
		/// Rebuilds everything from the project model; it is also used to recover after the diagram
		/// collection is cleared.
		/// </summary>
		private void InitTree()
		{
			this.treSolution.Nodes.Clear();

			// Init Project
			ProjectNode projectNode = new ProjectNode(Automation._Application.Project);
			projectNode.ImageIndex = 4;
			projectNode.SelectedImageIndex = 4;
			projectNode.Tag = Automation._Application.Project;
	
			// Init Diagrams
			foreach (String[] diagramInfo in ObjectModel.Constants.GetDigramTypes())
			{
				TreeNode node = new TreeNode(diagramInfo[0], 0, 1);
				node.Tag = diagramInfo[1];
				projectNode.Nodes.Add(node);
			}

			// The root must be in treSolution before the diagrams are loaded, because
			// AddNewDiagram searches treSolution.Nodes for the folder; ExpandAll runs last so the
			// new diagram nodes are shown.
			this.treSolution.Nodes.Add(projectNode);
			this.LoadDiagramsInProject();
			projectNode.EnsureVisible();
			projectNode.ExpandAll();
		}

		private void LoadDiagramsInProject()
		{ 
			foreach (Diagram d in Automation._Application.Project.Diagrams)
				this.AddNewDiagram(d);
		}


		/// <summary>
		/// Each += adds another delegate, so calling this twice would make every event, such as an
		/// add, produce two nodes.
		/// </summary>
		private void SubscribeEvents()
		{
			Automation._Application.Project.Diagrams.OnItemCollectionAdd += new CollectionAddHandler(Diagrams_OnAdd);
			Automation._Application.Project.Diagrams.OnItemCollectionClear += new ObjectModel.Base.CollectionClearHandler(Diagrams_OnClear);
			Automation._Application.Project.Diagrams.OnItemDetach += new ObjectModel.Base.ItemDetachHandler(Diagrams_OnDetach);
			Automation._Application.Project.Diagrams.OnItemCollectionRemove += new ObjectModel.Base.CollectionRemoveHandler(Diagrams_OnRemove);
			Automation._Application.Project.Diagrams.OnSelectionChanged += new SelectionChangeHandler(Diagrams_OnSelect);
		}

		private void Diagrams_OnAdd(CollectionBase collection, ItemBase item)
		{
			if (item is Diagram)
			{
				Diagram diagram = item as Diagram; 
				this.AddNewDiagram(diagram);
			}
		}

		/// <summary>
		/// A clear rebuilds the whole tree, recreating the folders along with an empty diagram
		/// list.
		/// </summary>
		private void Diagrams_OnClear(CollectionBase collection)
		{
			if (collection is DiagramCollection)
				this.InitTree();
		}
		
		private void Diagrams_OnDetach(ItemBase item)
		{
		}

		private void Diagrams_OnRemove(CollectionBase collection, ItemBase item)
		{
			if (item is Diagram)
				this.RemoveDiagram((Diagram)item);
		}

		private void Diagrams_OnSelect(CollectionBase collection, ItemBase item)
		{
			if (item is Diagram)
			{
				if (item.Selected)
					this.SelectDiagram((Diagram)item);
			}
		}

		/// <summary>
		/// A null node yields null from the as-cast, so it counts as not a diagram.
		/// </summary>
		private bool IsDiagram(TreeNode node)
		{
			DiagramNode dNode = node as DiagramNode;

			if (dNode == null)
				return false;

			return true;
		}

		/// <summary>
		/// Folders are recognised solely by having a String Tag; no node is no folder.
		/// </summary>
		private bool IsFolder(TreeNode node)
		{
			if (node != null && node.Tag != null && node.Tag is String)
				return true;

			return false;
		}

		private DiagramNode GetDiagramNode(Diagram diagram)
		{
			return this.GetDiagramNode(diagram, this.treSolution.Nodes);
		}

		/// <summary>
		/// Depth-first search that returns the first DiagramNode whose Diagram equals the argument,
		/// or null when none matches.
		/// </summary>
		private DiagramNode GetDiagramNode(Diagram diagram, TreeNodeCollection nodes)
		{
			foreach (TreeNode node in nodes)
			{
				if (node is DiagramNode)
				{
					DiagramNode d = (DiagramNode)node;

					if (d.Diagram == diagram)
						return d;
				}

				DiagramNode dNode = this.GetDiagramNode(diagram, node.Nodes);

				if (dNode != null)
					return dNode;
			}
			return null;
		}

		/// <summary>
		/// Returns the first node, in depth-first order, whose string Tag equals type.ToString();
		/// e.g. DiagramTypeEnum.UseCase matches a folder tagged "UseCase". DiagramNodes have no
		/// Tag, and the project node's Tag is not a String, so neither can match.
		/// </summary>
		private TreeNode FindFolder(DiagramTypeEnum type, TreeNodeCollection col)
		{
			foreach (TreeNode node in col)
			{
				if (node.Tag != null && node.Tag is String)
				{
					String s = node.Tag.ToString();
					if (s == type.ToString())
						return node;
				}

				TreeNode res = this.FindFolder(type,node.Nodes);

				if (res != null)
					return res;
			}
			return null;
		}

		/// <summary>
		/// Acts only on selection; clearing the tree selection on deselect is left to DiagramNode's
		/// own OnSelect handler.
		/// </summary>
		private void SelectDiagram(Diagram diagram)
		{
			if (diagram.Selected)
			{
				DiagramNode dNode = this.GetDiagramNode(diagram);
                	
				if (this.treSolution.SelectedNode != dNode)
					this.treSolution.SelectedNode = dNode;
			}
		}

		private void RemoveDiagram(Diagram diagram)
		{
			DiagramNode dNode = this.GetDiagramNode(diagram);
				
			dNode.Remove();
		}

		/// <summary>
		/// The node binds its events as soon as it is built; EnsureVisible expands the parent
		/// folder so the new diagram is shown.
		/// </summary>
		private void AddNewDiagram(Diagram diagram)
		{
			DiagramNode dNode = new DiagramNode(diagram);
			TreeNode node = this.FindFolder(diagram.Type, this.treSolution.Nodes);

			node.Nodes.Add(dNode);

			dNode.EnsureVisible();
		}

		/// <summary>
		/// Folders and the project node are ignored; only a DiagramNode opens its diagram.
		/// </summary>
		private void OpenItem()
		{
			if (this.IsDiagram(this.treSolution.SelectedNode))
			{
				DiagramNode dNode = this.treSolution.SelectedNode as DiagramNode;
				dNode.Diagram.Show();
			}
		}

		/// <summary>
		/// Removes the diagram from the model only; the tree node is taken away in
		/// Diagrams_OnRemove when the collection reports the removal.
		/// </summary>
		private void DeleteItem()
		{
			if (this.IsDiagram(this.treSolution.SelectedNode))
			{
				DiagramNode dNode = this.treSolution.SelectedNode as DiagramNode;
				Automation._Application.Project.Diagrams.Remove(dNode.Diagram);
			}
		}

		/// <summary>
		/// Does nothing without a selected node; label editing is turned off again when the edit
		/// ends, so a click or double-click on a selected node does not start another edit.
		/// </summary>
		private void RenameItem()
		{
			if (this.treSolution.SelectedNode == null)
				return;
			this.treSolution.LabelEdit = true;
			this.treSolution.SelectedNode.BeginEdit();
		}

		/// <summary>
		/// A folder's Tag must name a DiagramTypeEnum member, otherwise Enum.Parse throws
		/// ArgumentException; NewDiagram may return null, in which case nothing is shown.
		/// </summary>
		private void AddNewItem()
		{
			if (this.IsFolder(this.treSolution.SelectedNode))
			{
				DiagramTypeEnum type = (DiagramTypeEnum)Enum.Parse(typeof(DiagramTypeEnum), 
															this.treSolution.SelectedNode.Tag.ToString());
				Diagram d = Automation._Application.NewDiagram(type);
				if (d != null)
					d.Show();
			}
			else
				Automation._Application.NewDiagram(DiagramTypeEnum.UseCase);
		}

		/// <summary>
		/// Passes true here, whereas the nodes' selection handlers pass false for the same bags.
		/// </summary>
		private void ShowProperties()
		{	
			TreeNode node = this.treSolution.SelectedNode;
			
			if (node is ProjectNode)
				Automation._Application.ShowProperties(((ProjectNode)node).PropertyBag,true);
			else if (node is DiagramNode)
				Automation._Application.ShowProperties(((DiagramNode)node).PropertyBag,true);
		}

		private void mnuRenameItem_Click(object sender, System.EventArgs e)
		{
			this.RenameItem();
		}

		/// <summary>
		/// The menu is reset to the folder layout each time and then switched for diagram nodes, so
		/// the project node, folders and an empty selection all offer Add New only; Properties and
		/// the separator are never hidden.
		/// </summary>
		private void ShowPopupMenu(TreeNode node)
		{
			this.PrepareMenuForFolder();
			if (node != null && this.IsDiagram(node))
				this.PrepareMenuForDiagram();
		}

		private void PrepareMenuForDiagram()
		{
			this.mnuAddNewItem.Visible = false;
			this.mnuDeleteItem.Visible = this.mnuRenameItem.Visible = this.mnuOpen.Visible = true;
		}

		private void PrepareMenuForFolder()
		{
			this.mnuAddNewItem.Visible = true;
			this.mnuDeleteItem.Visible = this.mnuRenameItem.Visible = this.mnuOpen.Visible = false;
		}

		#endregion
		
		#endregion


		#region Event Handlers

		private void mnuOpen_Click(object sender, System.EventArgs e)
		{
			this.OpenItem();
		}

		private void mnuDiagram_Popup(object sender, System.EventArgs e)
		{
			this.ShowPopupMenu(treSolution.SelectedNode);
		}

		private void mnuProperties_Click(object sender, System.EventArgs e)
		{
			this.ShowProperties();
		}

		private void mnuAddNewItem_Click(object sender, System.EventArgs e)
		{
			this.AddNewItem();
		}

		private void mnuDeleteItem_Click(object sender, System.EventArgs e)
		{
			this.DeleteItem();
		}

		private void treSolution_DoubleClick(object sender, System.EventArgs e)
		{
			this.OpenItem();
		}

		private void treSolution_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
	
		}

		/// <summary>
		/// Label is null when the user cancels the edit, and the model is then left untouched; a
		/// blank label is refused as the Name property refuses it.
		/// </summary>
		private void treSolution_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// LabelEdit is turned off before any early return, so cancelled and refused edits also
			// end editing mode.
			this.treSolution.LabelEdit = false;
			if (e.Label == null)
				return;
			if (e.Label.Trim().Length == 0)
			{
				// CancelEdit keeps the node's previous text, matching the model's unchanged name.
				e.CancelEdit = true;
				return;
			}

			if (e.Node is DiagramNode)
			{
				DiagramNode dNode = e.Node as DiagramNode;
				dNode.Diagram.Name = e.Label;
				dNode.Diagram.NotifyChange("Property Change");
			}
			else if (e.Node is ProjectNode)
			{
				ProjectNode pNode = e.Node as ProjectNode;
				pNode.Project.Name = e.Label;
				pNode.Project.NotifyChange("Property Change");
			}
		}

		/// <summary>
		/// Writes the tree selection back into the model; folder nodes have no model item and
		/// change nothing.
		/// </summary>
		private void treSolution_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (this.IsDiagram(e.Node))
			{
				DiagramNode dNode = e.Node as DiagramNode;
				dNode.Diagram.Selected = e.Node.IsSelected;
			}
			else if (e.Node is ProjectNode)
			{
				ProjectNode pNode = e.Node as ProjectNode;
				pNode.Project.Selected = e.Node.IsSelected;
			}
		}

		private void treSolution_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
	
		}

		private void treSolution_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{	
			// Button is a flags value, hence the bitwise test; selecting the node under the
			// pointer makes mnuDiagram_Popup and the menu actions work on the clicked node, while
			// a click on empty space keeps the current selection.
			if ((e.Button & MouseButtons.Right) > 0)
			{
				TreeNode hitNode = treSolution.GetNodeAt(e.X, e.Y);
				if (hitNode != null)
					treSolution.SelectedNode= hitNode;
			}
		}

		#endregion

		/// <summary>
		/// Collection events are hooked only here, so changes to the diagram collection before Load
		/// reach the tree only through Initialize.
		/// </summary>
		private void ctlSolutionExplorer_Load(object sender, System.EventArgs e)
		{
			this.SubscribeEvents();
		}
	}
}
