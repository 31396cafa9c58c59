/*
 * Stores toolbar items and forwards each stored item's click through the collection's OnClick.
 * ToolBar subscribes to that event and re-raises it, and ToolBarCollection subscribes to the
 * toolbar. A click therefore travels from the item to this collection, then to the toolbar, then
 * to the toolbar collection. Items are looked up by index, by name or by tag.
 */
using System.Collections;
using System.Collections.Generic;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.Automation
{
    public class ToolBarItemCollection : RenbeTra.ObjectModel.Base.CollectionBase
    {
        public event ToolBarItemClickHandler OnClick;

        public ToolBarItemCollection(object parent)
            : base(parent)
        {
        }

        public int Add(ToolBarItem ToolBarItem)
        {
            // Adding the same item twice subscribes the handler twice, so each of its clicks is
            // then forwarded twice.
            ToolBarItem.OnClick += ToolBarItem_OnClick;
            return base.Add(ToolBarItem);
        }

        /// <summary>
        /// Unhooks the item's click, so a removed item no longer relays clicks.
        /// </summary>
        public void Remove(ToolBarItem ToolBarItem)
        {
            ToolBarItem.OnClick -= ToolBarItem_OnClick;
            base.Remove(ToolBarItem);
        }

        public ToolBarItem this[int index]
        {
            get { return ((ToolBarItem)base[index]); }
            set { base[index] = value; }
        }

        /// <summary>
        /// Matches names case-sensitively. When names are duplicated, the first in enumeration
        /// order wins; null means no match.
        /// </summary>
        public ToolBarItem this[string name]
        {
            get
            {
                foreach (ToolBarItem ToolBarItem in this)
                    if (ToolBarItem.Name == name)
                        return ToolBarItem;
                return null;
            }
        }

        /// <summary>
        /// Only builds an item whose parent is this collection. The item is neither stored nor
        /// hooked until Add is called.
        /// </summary>
        public ToolBarItem New(string name, string iconName, object tag)
        {
            ToolBarItem ToolBarItem = new ToolBarItem(name, iconName, tag, this);
            return ToolBarItem;
        }

        private void ToolBarItem_OnClick(ToolBarItem item, object source)
        {
            if (OnClick != null)
                OnClick(item, source);
        }

        /// <summary>
        /// First item whose tag equals the given one (by Equals, so a boxed value type is found),
        /// null if none.
        /// </summary>
        public ToolBarItem FindByTag(object tag)
        {
            // The static Equals also matches nulls: passing a null tag returns the first item
            // whose Tag is null.
            foreach (ToolBarItem item in this)
                if (Equals(item.Tag, tag))
                    return item;
            return null;
        }
    }
}
