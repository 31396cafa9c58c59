/*
 * Contract for writing an object into an XmlElement and reading it back, each returning success.
 */
using System.Xml;

namespace RenbeTra.ObjectModel.Base
{
	public interface IXml
	{
		bool ToXml(XmlElement element);

		bool FromXml(XmlElement element);
	}
}
