/*
 * Makes an empty XML document whose root element is named after the command.
 */
using System.Xml;

namespace RenbeTra.Automation.Command
{
	public class CommandHelper
	{
		public static XmlDocument CreateCommandXml(string commandName)
		{
			XmlDocument xml = new XmlDocument();
			xml.AppendChild(xml.CreateElement(commandName));
			return xml;
		}
	}
}
