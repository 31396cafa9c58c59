using RenbeTra.ObjectModel;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.Automation
{
    /// <summary>
    /// The open document tabs; one is selected at a time.
    /// </summary>
    public class TabCollection : SelectableCollectionBase
    {
        public event CloseTabHandler OnCloseTab;

        public TabCollection(object parent)
            : base(false, parent)
        {
        }

        public int Add(Tab tab)
        {
            return base.Add(tab);
        }

        public void Remove(Tab tab)
        {
            base.Remove(tab);
        }

        /// <summary>
        /// Creates a tab without adding it; call Add to store it.
        /// </summary>
        public Tab New(string name, Diagram diagram)
        {
            return new Tab(name, diagram, this);
        }

        /// <summary>
        /// The first tab showing the diagram, or null.
        /// </summary>
        public Tab GetTabForDiagram(Diagram diagram)
        {
            foreach (Tab tab in this)
                if (tab.Diagram == diagram)
                    return tab;
            return null;
        }
    }
}
