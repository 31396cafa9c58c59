/*
 * A toolbar button that has a name, an icon name and an arbitrary tag. Calling Click raises
 * OnClick with the item itself and the given source. ToolBarItemCollection subscribes to that
 * event and relays the click upward.
 */
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.Automation
{
    public delegate void ToolBoxShowHandler(ToolBox Tool);

    public class ToolBarItem : ItemBase
    {
		public event ToolBarItemClickHandler OnClick;

		private string _Name;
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
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public ToolBarItem(string name, string iconName, object tag, object parent)
            : base(parent)
        {
            _Name = name;
            _IconName = iconName;
            _Tag = tag;
        }

        /// <summary>
        /// Does nothing when no handler is attached, so an item that was never added to a
        /// collection can still be clicked without effect.
        /// </summary>
        public void Click(object source)
        {
			if (OnClick != null)
				OnClick(this, source);
		}
    }
}
