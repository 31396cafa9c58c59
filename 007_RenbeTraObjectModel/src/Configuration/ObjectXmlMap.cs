/*
 * Converts between CLR types and XML node names through two static caches. GetNodeName joins the
 * full type name and the assembly's simple name with '_', and GetObjectType turns such a name back
 * into "TypeName, AssemblyName" for Type.GetType.
 */
using System;
using System.Collections;

namespace RenbeTra.ObjectModel.Configuration
{
    public class ObjectXmlMap
    {
        private static readonly Hashtable _ObjectToXml=new Hashtable();
        private static readonly Hashtable _XmlToObject=new Hashtable();

        public static string GetNodeName(Type type)
        {
            string key=(string)_ObjectToXml[type];
            if (key==null)
			{
				// For a type "A.B" in assembly "Lib" the key is "A.B_Lib"; it is cached so later
				// calls skip the reflection.
				key=type.FullName + '_' + type.Assembly.GetName().Name;
                _ObjectToXml[type]=key;
			}

            return key;
        }
        
        public static void StoreMap(string nodeName,string type)
        {
            _ObjectToXml[type]=nodeName;
            _XmlToObject[nodeName]=type;
        }
        
        public static Type GetObjectType(string nodeName)
        {
            // The type and the assembly names may hold an underscore too, so each '_' in turn is
            // tried as the separator until a type is found.
            Type retValue=null;
            for (int split=nodeName.IndexOf('_'); split>=0 && retValue==null; split=nodeName.IndexOf('_',split+1))
            {
                // Example: "My_A.B_Lib" first tries "My, A.B_Lib" and, if that finds no type, then
                // "My_A.B, Lib". A name with no '_' returns null.
                string nameStript=nodeName.Substring(0,split) + ", " + nodeName.Substring(split+1);
                retValue=(Type)_XmlToObject[nameStript];
                if (retValue == null)
                {
                    retValue=Type.GetType(nameStript);
                    _XmlToObject[nameStript]=retValue;
                }
            }

            return retValue;
        }
    }
}
