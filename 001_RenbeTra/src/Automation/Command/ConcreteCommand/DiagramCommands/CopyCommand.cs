/*
 * Serializes the diagram to XML under a "copycommand" root and keeps that text in the data's Data
 * field. It then tags the data with this command's full type name and puts the whole data object
 * on the clipboard.
 */
using RenbeTra.Automation.Helper;
using RenbeTra.ObjectModel.Base;
using RenbeTra.XMLPersistanceModel;
using System.Xml;

namespace RenbeTra.Automation.Command.ConcreteCommand.DiagramCommands
{
	/// <summary>
	/// Summary description for CopyCommand.
	/// </summary>
	public class CopyCommand : ICommand
	{
		public void Execute(ICommandData data)
		{
			DiagramCommandData dcd = data as DiagramCommandData;

			XmlDocument doc = CommandHelper.CreateCommandXml("copycommand");
			new XmlPersist().ConvertDiagramToXml(doc, dcd.Diagram, doc.DocumentElement, true);
			dcd.Data = doc.InnerXml;
			dcd.Name = typeof(CopyCommand).FullName;
			ClipboardHelper.CopyToClipboard(dcd);
		}
	}
}
