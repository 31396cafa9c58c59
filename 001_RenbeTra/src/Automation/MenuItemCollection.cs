using RenbeTra.ObjectModel.Base;

namespace RenbeTra.Automation
{
    public delegate void CloseTabHandler(Tab tab);
    /// <summary>
    /// Same signature as the tool bar click handler, taking a menu item instead.
    /// </summary>
    public delegate void MenuItemClickHandler(MenuItem item, object source);

    /// <summary>
    /// Items of one menu, found by name.
    /// </summary>
    public class MenuItemCollection : CollectionBase
    {
        public MenuItemCollection(object parent)
            : base(parent)
        {
        }

        public int Add(MenuItem menuItem)
        {
            return base.Add(menuItem);
        }

        /// <summary>
        /// First match by case-sensitive name, null if none.
        /// </summary>
        public MenuItem this[string name]
        {
            get
            {
                foreach (MenuItem menuItem in this)
                    if (menuItem.Name == name)
                        return menuItem;
                return null;
            }
        }

        /// <summary>
        /// Creates an item without adding it; call Add to store it.
        /// </summary>
        public MenuItem New(string name, string title, string iconName, object tag, object parent)
        {
            return new MenuItem(name, title, iconName, tag, parent);
        }
    }
}
