/*
 * Default names for new documents and diagrams, plus the table of diagram types offered to the
 * user.
 */
using System.Collections;

namespace RenbeTra.ObjectModel
{
	public class Constants
	{
		public const string DEFAULT_DOCUMENT_NAME = "Untitled";
		public const string DEFAULT_DIAGRAM_NAME = "(New Diagram)";

		/// <summary>
		/// Builds a fresh list on each call; every entry is a two-element string array of display
		/// label then enum member name, e.g. {"Class Diagram","Class"}. DiagramTypeEnum.None is not
		/// listed, and the order differs from the enum's.
		/// </summary>
		public static ArrayList GetDigramTypes()
		{
			ArrayList list = new ArrayList();

			list.Add(new string[]{"Use Case Diagram",DiagramTypeEnum.UseCase.ToString()});
			list.Add(new string[]{"Class Diagram",DiagramTypeEnum.Class.ToString()});
			list.Add(new string[]{"Activity Diagram",DiagramTypeEnum.Activity.ToString()});
			list.Add(new string[]{"Component Diagram",DiagramTypeEnum.Component.ToString()});
			list.Add(new string[]{"Deloyment Diagram",DiagramTypeEnum.Deployment.ToString()});
			list.Add(new string[]{"State-Chart Diagram",DiagramTypeEnum.StateChart.ToString()});
			list.Add(new string[]{"Collaboration Diagram",DiagramTypeEnum.Collaboration.ToString()});

			return list;
		}
	}
}
