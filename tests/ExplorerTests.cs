/*
 * Checks that renaming a diagram keeps its tab name and its key in the project's diagram list in
 * step. The rename is done both directly on the diagram and through the property bag the solution
 * explorer shows. A third test covers what the explorer's F2 and Insert shortcuts do when no node
 * is selected. The constructor starts each test from a project built around _Diagram, and Dispose
 * resets the shared _Application afterwards. The Collection attribute keeps xUnit from running
 * these tests in parallel with others in the same collection.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RenbeTra.Automation;
using RenbeTra.ObjectModel;
using RenbeTra.ObjectModel.Base;
using RenbeTra.UI;
using Xunit;

namespace RenbeTra.Tests
{
    /// <summary>
    /// A diagram of _Application's project, with its tab in _Application.Tabs or its node in a
    /// solution explorer that hands its property bag on through _Application.ShowProperties.
    /// </summary>
    [Collection("Application")]
    public class ExplorerTests : IDisposable
    {
        /// <summary>
        /// The one diagram every test works on; Choose hands it out whenever the application asks
        /// which diagram to create.
        /// </summary>
        private readonly Diagram _Diagram = new Diagram("Ordering", DiagramTypeEnum.UseCase, null);

        public ExplorerTests()
        {
            // Subscribed before NewDiagram so that its diagram request is answered by Choose with
            // _Diagram, which the later assertions find in the project.
            _Application.OnShowDiagramSelection += Choose;
            _Application.NewDiagram(DiagramTypeEnum.UseCase);
        }

        public void Dispose()
        {
            _Application.OnShowDiagramSelection -= Choose;
            // Starts a fresh project so the next test does not see this one's diagrams or names.
            _Application.New();
        }

        private Diagram Choose(DiagramTypeEnum type) { return _Diagram; }

        [Fact]
        public void RenamingADiagramRenamesItsTab()
        {
            Tab tab = _Application.Tabs.New(_Diagram.Name, _Diagram);
            _Application.Tabs.Add(tab);
            string changed = null;
            // Records the tab's name at the moment the change event reaches it, showing the event
            // comes after the rename.
            ItemChangeHandler onChange = (item, changeType) => changed = ((Tab)item).Name;
            _Application.Tabs.OnItemChange += onChange;
            try
            {
                // As the solution explorer's label edit renames it.
                _Diagram.Name = "Checkout";
                // Setting Name alone is not what the assertions rely on; the notification is what
                // reaches the tab and the project's list.
                _Diagram.NotifyChange(ItemBase.NOTIFICATION_PROPERTY_CHANGE);
            }
            finally
            {
                _Application.Tabs.OnItemChange -= onChange;
            }

            Assert.Equal(("Checkout", "Checkout"), (tab.Name, changed));
            Assert.Same(_Diagram, _Application.Project.Diagrams["Checkout"]);
        }

        [Fact]
        public void PropertyBagNameRenamesTheDiagram()
        {
            object shown = null;
            // Keeps the first object handed to the property view, which the rest of the test uses
            // as the diagram's property bag.
            _Application.ShowPropertyHandler onShow = (objects, force) => shown = objects[0];
            _Application.OnShowProperty += onShow;
            ctlSolutionExplorer explorer = new ctlSolutionExplorer();
            try
            {
                explorer.Initialize();
                // Selecting the diagram makes the initialized explorer send its property bag
                // through OnShowProperty.
                _Diagram.Selected = true;
                // Sets Name the way a property grid would, through the bag's type descriptor
                // rather than on the diagram itself.
                TypeDescriptor.GetProperties(shown)["Name"].SetValue(shown, "Checkout");
            }
            finally
            {
                _Application.OnShowProperty -= onShow;
                // A project node out of its tree drops its subscriptions at the next project event.
                ((TreeView)explorer.Controls[0]).Nodes.Clear();
                explorer.Dispose();
            }

            Assert.Equal("Checkout", _Diagram.Name);
            Assert.Same(_Diagram, _Application.Project.Diagrams["Checkout"]);
        }

        [Fact]
        public void RenameAndAddNewShortcutsWithNoSelectedNode()
        {
            Diagram added = new Diagram("Shipping", DiagramTypeEnum.UseCase, null);
            _Application.ShowDiagramSelectionHandler choose = type => added;
            _Application.OnShowDiagramSelection += choose;
            ctlSolutionExplorer explorer = new ctlSolutionExplorer();
            TreeView tree = (TreeView)explorer.Controls[0];
            try
            {
                explorer.Initialize();
                // With no selected node, each shortcut runs against the tree as a whole.
                tree.SelectedNode = null;
                foreach (System.Windows.Forms.MenuItem item in tree.ContextMenu.MenuItems)
                    if (item.Shortcut == Shortcut.F2 || item.Shortcut == Shortcut.Ins)
                        item.PerformClick();
            }
            finally
            {
                _Application.OnShowDiagramSelection -= choose;
                tree.Nodes.Clear();
                explorer.Dispose();
            }

            // Insert away from a folder adds a use case diagram; F2 has nothing to rename.
            Assert.Same(added, _Application.Project.Diagrams["Shipping"]);
            // LabelEdit stays off because F2 found nothing to rename.
            Assert.False(tree.LabelEdit);
        }
    }
}
