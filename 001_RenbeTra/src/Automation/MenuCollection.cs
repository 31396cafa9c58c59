using RenbeTra.ObjectModel.Base;

namespace RenbeTra.Automation
{
    /// <summary>
    /// The application's menus, found by name.
    /// </summary>
    public class MenuCollection : CollectionBase
    {
        public MenuCollection(object parent)
            : base(parent)
        {
        }

        public int Add(Menu menu)
        {
            return base.Add(menu);
        }

        /// <summary>
        /// First match by case-sensitive name, null if none.
        /// </summary>
        public Menu this[string name]
        {
            get
            {
                foreach (Menu menu in this)
                    if (menu.Name == name)
                        return menu;
                return null;
            }
        }

        /// <summary>
        /// Creates a menu without adding it; call Add to store it.
        /// </summary>
        public Menu New(string name, string iconName, object tag, object parent)
        {
            return new Menu(name, iconName, tag, parent);
        }
    }
}
