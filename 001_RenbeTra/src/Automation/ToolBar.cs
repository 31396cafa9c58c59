/*
 * A named toolbar that owns its item collection and re-raises a click on any of those items as its
 * own OnClick. A listener can therefore subscribe once per toolbar instead of once per item.
 */
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.Automation
{
    public delegate void ToolBarItemClickHandler(ToolBarItem item, object source);

    public class ToolBar : ItemBase
    {
        public const string STANDARD_TOOLBAR = "Standard";

        public event ToolBarItemClickHandler OnClick;

        private string _Name;
        private readonly ToolBarItemCollection _Items;
        private object _Tag;

        public ToolBarItemCollection Items
        {
            get { return _Items; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public ToolBar(string name, object parent):base(parent)
        {
            _Name = name;
            _Items = new ToolBarItemCollection(this);
            // This subscription is made once, in the constructor. Because Items is readonly, the
            // link to this collection is never replaced.
            _Items.OnClick += _Items_OnClick;
            ListenCollection(_Items);
        }

        /// <summary>
        /// The click is forwarded only when a handler is attached; with no subscriber it is
        /// dropped.
        /// </summary>
        private void _Items_OnClick(ToolBarItem item, object source)
        {
            if (OnClick != null)
                OnClick(item, source);
        }

		public object Tag
		{
			get { return _Tag; }
			set { _Tag = value; }
		}
	}
}
