/*
 * Fills a toolbox collection from toolbox.xml. Each toolbox element under the root becomes a
 * toolbox with a name, an icon and a diagram type. Each item element inside it becomes an entry
 * whose type attribute must name a loadable .NET type.
 */
using RenbeTra.ObjectModel;
using System;
using System.Xml;

namespace RenbeTra.Automation.Helper
{
	public class ToolBoxHelper
	{
		private const string TOOLBOX_XML = "toolbox.xml";
		private const string TOOLBOX_ELEMENT = "toolbox";
		private const string NAME_ATTRIBUTE = "name";
		private const string ICON_ATTRIBUTE = "icon";
		private const string TYPE_ATTRIBUTE = "type";
		private const string ITEM_ELEMENT = "item";
		public static void Populate(ToolBoxCollection collection)
		{
			// The collection is cleared before the file check, so a missing file leaves it empty
			// rather than holding old toolboxes.
			collection.Clear();
			XmlDocument doc = new XmlDocument();
			string path = WinFormsUtility.FullPath(TOOLBOX_XML);
			if (!System.IO.File.Exists(path))
				return;

			doc.Load(path);
			foreach (XmlElement child in doc.DocumentElement.SelectNodes(TOOLBOX_ELEMENT))
			{
				string name = child.GetAttribute(NAME_ATTRIBUTE);
				string icon = child.GetAttribute(ICON_ATTRIBUTE);
				string diagramType = child.GetAttribute(TYPE_ATTRIBUTE);
				// Enum.Parse is case-sensitive here and throws when the type attribute names no
				// DiagramTypeEnum member. Each toolbox is added before its items are read.
				ToolBox toolbox = collection.New(name, icon, (DiagramTypeEnum)Enum.Parse(typeof(DiagramTypeEnum), diagramType));
				collection.Add(toolbox);

				foreach (XmlElement item in child.SelectNodes(ITEM_ELEMENT))
				{
					string itemName = item.GetAttribute(NAME_ATTRIBUTE);
					string itemIcon = item.GetAttribute(ICON_ATTRIBUTE);
					string itemType = item.GetAttribute(TYPE_ATTRIBUTE);
					// Passing true makes Type.GetType throw when the item type cannot be resolved,
					// which stops the rest of the load.
					Type type = Type.GetType(itemType, true);
					if (type == null)
						throw new System.ApplicationException("Type not found: " + itemType);
					ToolBoxItem toolboxItem = toolbox.Items.New(itemName, itemIcon, type);
					toolbox.Items.Add(toolboxItem);
				}
			}

		}
	}
}
