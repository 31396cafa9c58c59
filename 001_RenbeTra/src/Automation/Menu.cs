/*
 * Holds one menu's name, icon name, tag and items; only the items are fixed at construction, and
 * the other three can be set later.
 */
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.Automation
{
    /// <summary>
    /// Named menu holding its items; the tag links it to the control that shows it.
    /// </summary>
    public class Menu : ItemBase
    {
        private string _Name;
        private string _IconName;
        private object _Tag;
        private readonly MenuItemCollection _Items;

        public MenuItemCollection Items
        {
            get { return _Items; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string IconName
        {
            get { return _IconName; }
            set { _IconName = value; }
        }
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        public Menu(string name, string iconName, object tag, object parent)
            : base(parent)
        {
            _Name = name;
            _IconName = iconName;
            _Tag = tag;
            // Made once, with this menu as its parent; the field is readonly, so Items is never
            // null and is never swapped for another collection.
            _Items = new MenuItemCollection(this);
            ListenCollection(_Items);
        }
    }
}
