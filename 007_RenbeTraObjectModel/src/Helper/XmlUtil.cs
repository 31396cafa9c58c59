/*
 * Helpers for reading a custom attribute off a property and for creating an element named after a
 * type.
 */
using System;
using System.Reflection;
using System.Xml;

namespace RenbeTra.ObjectModel.Helper
{
    public class XmlUtil
    {
        public static Attribute GetAttribute(PropertyInfo obj,Type attributeType)
        {
            object[] customAttributes=null;
            PropertyInfo info=obj;
            // Inherited attributes are not searched, and when several match only the first is
            // returned.
            customAttributes=info.GetCustomAttributes(attributeType,false);
            if (customAttributes.Length > 0)
                return customAttributes[0] as Attribute;
            else
                return null;
        }

        public static XmlElement CreateXmlElement(XmlDocument doc,Type type)
        {
            // The name comes from ObjectXmlMap, so GetObjectType can map it back.
            string nodeName=Configuration.ObjectXmlMap.GetNodeName(type);
            return doc.CreateElement(nodeName);
        }
    }
}
