/*
 * A palette of element tools tied to one diagram type, with a name and an icon name. It creates
 * its own item collection when constructed. That collection already holds the pointer tool, so
 * each new toolbox starts with that entry.
 */
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel;

namespace RenbeTra.Automation
{
    public class ToolBox : ItemBase
    {
        private DiagramTypeEnum _DiagramType;
        private string _Name;
        private string _IconName;
        /// <summary>
        /// The collection is created once, with this toolbox as its parent, and is never replaced.
        /// </summary>
        private readonly ToolBoxItemCollection _Items;

        public ToolBoxItemCollection Items
        {
            get { return _Items; }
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
        /// <summary>
        /// ToolBoxCollection compares this value to find the toolbox for a diagram type.
        /// </summary>
        public DiagramTypeEnum DiagramType
        {
            get { return _DiagramType; }
            set { _DiagramType = value; }
        }

        public ToolBox(string name, string iconName, DiagramTypeEnum diagramType, object parent)
            : base(parent)
        {
            _Name = name;
            _IconName = iconName;
            _DiagramType = diagramType;
            _Items = new ToolBoxItemCollection(this);
        }
    }
}
