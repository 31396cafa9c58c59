/*
 * Holds the entries of one toolbox, tracks the selected entry, and looks entries up by index or by
 * element type. Construction seeds it with a pointer entry built from string resources, so a new
 * collection is never empty.
 */
using System;
using System.Collections.Generic;
using RenbeTra.ObjectModel.Base;
using RenbeTra.Designer.Component;

namespace RenbeTra.Automation
{
    public class ToolBoxItemCollection : SelectableCollectionBase
    {
        new public ToolBoxItem Selected
        {
            get { return ((ToolBoxItem)base.Selected); }
            set { base.Selected = value; }
        }

        public ToolBoxItemCollection(object parent)
            : base(false, parent)
        {
            // Seeding runs inside the constructor, before any caller can add entries. The pointer
            // is therefore the first entry added, and a lookup by typeof(Pointer) finds it.
            Add(New(StringResources.ToolBoxPointerName, StringResources.ToolBoxPointerIcon, typeof(Pointer)));
        }

        public int Add(ToolBoxItem ToolBoxItem)
        {            
            return base.Add(ToolBoxItem);
        }

        public void Remove(ToolBoxItem ToolBoxItem)
        {
            base.Remove(ToolBoxItem);
        }

        public ToolBoxItem this[int index]
        {
            get { return ((ToolBoxItem)base[index]); }
            set { base[index] = value; }
        }

        public ToolBoxItem New(string name, string iconName, Type elementType)
        {
            ToolBoxItem ToolBoxItem = new ToolBoxItem(name, iconName, elementType, this);
            return ToolBoxItem;
        }

        /// <summary>
        /// Compares Type objects with ==, so only the exact type matches, not a base or derived
        /// type. Returns the first match, or null.
        /// </summary>
        public ToolBoxItem this[Type elementType]
        {
            get
            {
                foreach (ToolBoxItem item in this)
                    if (item.ElementType == elementType)
                        return item;
                return null;
            }
        }
    }
}
