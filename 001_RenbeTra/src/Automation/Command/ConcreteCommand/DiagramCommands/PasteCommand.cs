/*
 * Pastes diagram XML from the clipboard into the target diagram inside a "Paste" update. This
 * happens only when the copied content came from a diagram of the same type. The pasted shapes are
 * shifted 30 units right and down and deselected.
 */
using RenbeTra.Automation.Helper;
using RenbeTra.ObjectModel;
using RenbeTra.ObjectModel.Base;
using XMLPersistanceModel;
using System.Collections;
using System.Xml;

namespace RenbeTra.Automation.Command.ConcreteCommand.DiagramCommands
{
	/// <summary>
	/// Summary description for PasteCommand.
	/// </summary>
	public class PasteCommand : ICommand
	{
		const int DELTA_X = 30;
		const int DELTA_Y = 30;

		public void Execute(ICommandData data)
		{
			DiagramCommandData dcd = data as DiagramCommandData;
			data.Name = typeof(PasteCommand).FullName;
			dcd.Diagram.BeginUpdate("Paste");
			DiagramCommandData objectInfo = (DiagramCommandData)ClipboardHelper.GetFromClipboard(typeof(DiagramCommandData));
			if (objectInfo != null)
			{
				XmlDocument doc = new XmlDocument();
				// A null resolver stops the load from fetching external DTDs or entities.
				doc.XmlResolver = null;
				doc.LoadXml(objectInfo.Data);
				// The first child under the copy root names the diagram kind, which is mapped to a
				// DiagramTypeEnum value.
				XmlElement nodeType = (XmlElement)doc.DocumentElement.FirstChild;

				DiagramTypeEnum type = DiagramNodeFactory.GetDiagramType(nodeType.Name);
				if (dcd.Diagram.Type == type)
				{
					ShapeList list = dcd.Diagram.Model.ShapeList;
					// Shapes at index count and later are treated as pasted: 5 shapes before and 3
					// added gives indexes 5 to 7.
					int count = list.Count;
					dcd.Diagram.BuildDiagram(doc.DocumentElement.InnerXml);
					ArrayList shapes = new ArrayList();
					for (int i = count; i < list.Count; i++)
						shapes.Add(list[i]);
					AdjustPosition(shapes, DELTA_X, DELTA_Y);
				}
			}


			dcd.Diagram.EndUpdate();
		}
		private void AdjustPosition(ArrayList shapes, int deltaX, int deltaY)
		{
			foreach (Shape shape in shapes)
			{
				shape.X += deltaX;
				shape.Y += deltaY;
				shape.Selected = false;
				shape.NotifyChange("Adjust");
			}
		}
	}
}
