/*
 * Small XML helpers around one element. The lookups run SelectSingleNode with the given name as an
 * XPath relative to the element and return the first match or null. The Create methods only make a
 * "designer" or "general" element in the element's owner document and leave attaching it to the
 * caller.
 */
using System.Xml;
using RenbeTra.ObjectModel.Configuration;

namespace RenbeTra.ObjectModel.Helper
{
    /// <summary>
    /// Aids performing operation on xml tree
    /// </summary>
    internal class NodeHelper
    {
        private const string DESIGNER="designer";
        private const string GENERAL="general";

        /// <summary>
        /// 
        /// </summary>
        /// <param name="element">parentNode</param>
        /// <param name="nodeName">node to search for</param>
        /// <returns>found node</returns>
        public static XmlElement GetNamedChildNode(XmlElement element,string nodeName)
        {
            // The cast throws InvalidCastException if the XPath selects a node that is not an
            // element, such as an attribute.
            XmlElement node=(XmlElement)element.SelectSingleNode(nodeName);
            return node;
        }
        
        public static XmlElement CreateDesignerNode(XmlElement element)
        {
            XmlDocument doc=element.OwnerDocument;
            XmlElement root=doc.CreateElement(DESIGNER);
            return root;
        }

        public static XmlElement CreateGeneralNode(XmlElement element)
        {
            XmlDocument doc=element.OwnerDocument;
            XmlElement root=doc.CreateElement(GENERAL);
            return root;
        }
        
        public static XmlElement GetGeneralNode(XmlElement element)
        {
            XmlElement root=(XmlElement)element.SelectSingleNode(GENERAL);
            return root;
        }

        
        /// <summary>
        /// This is the one helper that appends; setting InnerText stores the value as text, so
        /// markup characters are escaped rather than parsed.
        /// </summary>
        public static void AddTextElement(XmlDocument doc, XmlElement nodeParent, string strTag, string strValue)
        {
            XmlElement element=doc.CreateElement(strTag);
            element.InnerText=strValue;
            nodeParent.AppendChild(element);
        }

        public static XmlElement GetTextElement(XmlElement element,string nodeName)
        {
            XmlElement retValue=(XmlElement)element.SelectSingleNode(nodeName);
                                                
            return retValue;
        }
    }
}
