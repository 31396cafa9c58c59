using RenbeTra.ObjectModel.Base;

namespace RenbeTra.Automation
{
    public delegate void CloseTabHandler(Tab tab);
    /// <summary>
    /// Same signature as the tool bar click handler, taking a menu item instead.
    /// </summary>
    public delegate void MenuItemClickHandler(MenuItem item, object source);
}
