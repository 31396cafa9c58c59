using RenbeTra.ObjectModel.Base;

namespace RenbeTra.Automation
{
    /// <summary>
    /// Named menu entry with a title and a tag; clicking it raises OnClick with itself as the item.
    /// </summary>
    public class MenuItem : ItemBase
    {
        public event MenuItemClickHandler OnClick;

        private string _Name;
        private string _Title;
        private string _IconName;
        private object _Tag;

        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }
        public string IconName
        {
            get { return _IconName; }
            set { _IconName = value; }
        }
        /// <summary>
        /// The text shown; setting it raises nothing, NotifyChange shows it.
        /// </summary>
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public MenuItem(string name, string title, string iconName, object tag, object parent)
            : base(parent)
        {
            _Name = name;
            _Title = title;
            _IconName = iconName;
            _Tag = tag;
        }

        /// <summary>
        /// Raising the event is the only effect; with no subscriber the click does nothing.
        /// </summary>
        public void Click(object source)
        {
            if (OnClick != null)
                OnClick(this, source);
        }
    }
}
