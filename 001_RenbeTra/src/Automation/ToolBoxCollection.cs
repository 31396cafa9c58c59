/*
 * Holds the toolboxes and tracks the selected one through the base class. A toolbox is found by
 * position or by the diagram type it serves.
 */
using System.Collections.Generic;
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel;

namespace RenbeTra.Automation
{
    public class ToolBoxCollection : SelectableCollectionBase
    {
        /// <summary>
        /// Hides the base Selected so callers get a ToolBox. The cast throws if a selected object
        /// is not a ToolBox.
        /// </summary>
        new public ToolBox Selected
        {
            get { return ((ToolBox)base.Selected); }
            set { base.Selected = value; }
        }


        public ToolBoxCollection(object parent)
            : base(false, parent)
        {
        }

        public int Add(ToolBox ToolBox)
        {
            return base.Add(ToolBox);
        }

        public void Remove(ToolBox ToolBox)
        {
            base.Remove(ToolBox);
        }

        public ToolBox this[int index]
        {
            get { return ((ToolBox)base[index]); }
            set { base[index] = value; }
        }

        /// <summary>
        /// Creates a toolbox parented to this collection without storing it; call Add to keep it.
        /// </summary>
        public ToolBox New(string name, string iconName, DiagramTypeEnum diagramType)
        {
            ToolBox ToolBox = new ToolBox(name, iconName, diagramType, this);
            return ToolBox;
        }

        /// <summary>
        /// Returns the first toolbox whose diagram type matches, or null. If two toolboxes share a
        /// type, the later one is never returned here.
        /// </summary>
        public ToolBox this[DiagramTypeEnum diagramType]
        {
            get
            {
                foreach (ToolBox item in this)
                    if (item.DiagramType == diagramType)
                        return item;
                return null;
            }
        }
    }
}
