/*
 * Maps shape classes to designer classes from DesignerConfig.xml at the path that
 * WinFormsUtility.FullPath resolves, returning early if the file does not exist. Each designer
 * element under the root names a shape type and a designer type, and each pair is registered in
 * DesignerConfig.
 */
using RenbeTra.ObjectModel.Configuration;
using System;
using System.IO;
using System.Xml;

namespace RenbeTra.Automation.Helper
{
	public class ShapeXmlMapLoader
	{
		const string DESIGNER_XML = "DesignerConfig.xml";
		const string DESIGNER_NODE = "designer";
		const string SHAPE_ATT = "shape";
		const string DESIGNER_ATT = "designer";


		public static void LoadDesignerMap()
		{
			XmlDocument doc = new XmlDocument();

			string path = WinFormsUtility.FullPath(DESIGNER_XML);
			if (!File.Exists(path))
				return;
			doc.Load(path);
			foreach (XmlElement xmlnode in doc.DocumentElement.SelectNodes(DESIGNER_NODE))
			{
				string shape = xmlnode.GetAttribute(SHAPE_ATT);
				string designer = xmlnode.GetAttribute(DESIGNER_ATT);

				// With true, a type name that cannot be resolved throws, so the entries after it
				// are not registered.
				Type shapeType = Type.GetType(shape, true);
				Type designerType = Type.GetType(designer, true);
				DesignerConfig.SetDesignerType(shapeType, designerType);

			}
		}
	}
}
