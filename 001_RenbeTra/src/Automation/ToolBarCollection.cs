/*
 * Holds toolbars and funnels their clicks into one OnClick event, so item clicks from every
 * toolbar reach a single point. Toolbars are found by position or by name.
 */
using System.Collections;
using System.Collections.Generic;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.Automation
{
    public class ToolBarCollection : RenbeTra.ObjectModel.Base.CollectionBase
    {
        public event ToolBarItemClickHandler OnClick;

        public ToolBarCollection(object parent)
            : base(parent)
        {
        }

        public int Add(ToolBar ToolBar)
        {
            // Subscribing here is what makes this toolbar's clicks reach the collection's OnClick.
            ToolBar.OnClick += ToolBar_OnClick;
            return base.Add(ToolBar);
        }

        public void Remove(ToolBar ToolBar)
        {
            base.Remove(ToolBar);
        }

        public ToolBar this[int index]
        {
            get { return ((ToolBar)base[index]); }
            set { base[index] = value; }
        }

        /// <summary>
        /// Searches in order and returns the first toolbar whose name matches exactly, which is
        /// case-sensitive. Returns null when no name matches.
        /// </summary>
        public ToolBar this[string name]
        {
            get
            {
                foreach (ToolBar ToolBar in this)
                    if (ToolBar.Name == name)
                        return ToolBar;
                return null;
            }
        }

        /// <summary>
        /// Creates a toolbar parented to this collection but does not store it; pass it to Add.
        /// </summary>
        public ToolBar New(string name)
        {
            ToolBar ToolBar = new ToolBar(name, this);
            return ToolBar;
        }

        private void ToolBar_OnClick(ToolBarItem item, object source)
        {
            if (OnClick != null)
                OnClick(item, source);
        }
    }
}
