/*
 * One toolbox entry: a display name, an icon name and the element Type it stands for.
 * ToolBoxItemCollection uses that Type to look the entry up.
 */
using System;
using RenbeTra.ObjectModel.Base;
using RenbeTra.Designer.Component;

namespace RenbeTra.Automation
{
    public class ToolBoxItem : ItemBase
    {
        private Type _ElementType;
        private string _Name;
        private string _IconName;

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
        /// Stored exactly as given; neither the constructor nor this setter checks it for null.
        /// </summary>
        public Type ElementType
        {
            get { return _ElementType; }
            set { _ElementType = value; }
        }

        public ToolBoxItem(string name, string iconName, Type elementType, object parent)
            : base(parent)
        {
            _Name = name;
            _ElementType = elementType;
            _IconName = iconName;
        }
    }
}
