using RenbeTra.ObjectModel;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.Automation
{
    /// <summary>
    /// A document tab showing one diagram.
    /// </summary>
    public class Tab : ItemBase
    {
        private string _Name;
        private readonly Diagram _Diagram;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public Diagram Diagram
        {
            get { return _Diagram; }
        }

        public Tab(string name, Diagram diagram, object parent)
            : base(parent)
        {
            _Name = name;
            _Diagram = diagram;
            _Diagram.OnChange += new ItemChangeHandler(Diagram_OnChange);
        }

        /// <summary>
        /// A renamed diagram renames its tab, which reports the change, as long as the tab is in
        /// its collection; a closed tab is left as it was.
        /// </summary>
        private void Diagram_OnChange(ItemBase item, string changeType)
        {
            TabCollection tabs = Parent as TabCollection;
            if (item == _Diagram && _Name != _Diagram.Name && tabs != null && tabs.Contains(this))
            {
                _Name = _Diagram.Name;
                NotifyChange(changeType);
            }
        }
    }
}
