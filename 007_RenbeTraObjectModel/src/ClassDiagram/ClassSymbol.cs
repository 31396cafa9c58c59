/*
 * Rectangle symbol for a class that owns method and property collections and strips spaces from
 * its title. Saving writes the base symbol first, then one child element per method followed by
 * one per property. Loading reads the base, then rebuilds members from child elements whose names
 * match the mapped node names. InterfaceSymbol shares the two static member helpers.
 */
using System;
using RenbeTra.ObjectModel.Base;
using System.Xml;
using RenbeTra.ObjectModel.Configuration;

namespace RenbeTra.ObjectModel.ClassDiagram
{
	/// <summary>
	/// Summary description for ClassSymbol.
	/// </summary>
	public class ClassSymbol : RectangleShape
	{
		public override string Name
		{
		get { return "Class"; }
		}

		public ClassSymbol(object parent) : base(parent) 
		{
			// Both collections are created and handed to ListenCollection in the constructor, so
			// FromXml can fill them without creating them.
			Methods = new MethodCollection(this);
			ListenCollection(Methods);

			Properties = new PropertyCollection(this);
			ListenCollection(Properties);

		}

		public MethodCollection Methods;
		public PropertyCollection Properties;

		public override string Title
		{
			get {return base.Title;}
			// Spaces are removed before storing: "Order Item" becomes "OrderItem". A null title
			// throws from Replace.
			set {base.Title=value.Replace(" ","");}
		}

		
		#region XmlAble Members

		public override bool ToXml(XmlElement element)
		{
			//Title is a attribute, so we need to ask the parent to save the title.
			base.ToXml(element);
			return MembersToXml(element, Methods, Properties);
		}

		/// <summary>
		/// Writes the methods and then the properties; InterfaceSymbol saves its members here too.
		/// </summary>
		internal static bool MembersToXml(XmlElement element, MethodCollection methods, PropertyCollection properties)
		{
			//Method
			string methodNodeName = ObjectXmlMap.GetNodeName(typeof(ClassMethod));
			string propertyNodeName = ObjectXmlMap.GetNodeName(typeof(ClassProperty));
			
			XmlElement methodElement;
			foreach (ClassMethod method in methods)
			{
				methodElement = element.OwnerDocument.CreateElement(methodNodeName);
				element.AppendChild(methodElement);
				method.ToXml(methodElement);
			}

			//Property
			XmlElement propertyElement;
			foreach (ClassProperty property in properties)
			{
				propertyElement = element.OwnerDocument.CreateElement(propertyNodeName);
				element.AppendChild(propertyElement);
				property.ToXml(propertyElement);
			}

			return true;			
		}

		public override bool FromXml(XmlElement element)
		{
			base.FromXml (element);
			return MembersFromXml(element, Methods, Properties);
		}

		internal static bool MembersFromXml(XmlElement element, MethodCollection methods, PropertyCollection properties)
		{
			//Method
			string methodNodeName = ObjectXmlMap.GetNodeName(typeof(ClassMethod));
			string propertyNodeName = ObjectXmlMap.GetNodeName(typeof(ClassProperty));

			XmlElement child;
			ClassMethod method;
			ClassProperty property;
			// Only direct children are examined, in document order. Text, comments and elements
			// with other names are skipped, so methods and properties may be interleaved.
			foreach (XmlNode node in element.ChildNodes)
			{
				if (node is XmlElement)
				{
					child = node as XmlElement;
					if (child.Name == methodNodeName)
					{
						// Members loaded here are appended to any already present, since the
						// collections are not cleared first.
						method = methods.New();
						method.FromXml(child);
						methods.Add(method);
					}
					else
						if (child.Name == propertyNodeName)
					{
						property = properties.New();
						property.FromXml(child);
						properties.Add(property);
					}
				}
			}
			return true;
		}
		#endregion
	}
}
