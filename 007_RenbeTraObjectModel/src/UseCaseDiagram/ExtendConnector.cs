/*
 * Use-case "Extends" connector: its auto-created target is a UseCaseSymbol and its ends use
 * UseCaseAnchor; XML writing is inherited unchanged.
 */
using System;
using System.Xml;

using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.UseCaseDiagram
{
	public class ExtendConnector:ConnectorShape
	{
		public ExtendConnector(object parent):base(parent)
		{
		}
		
		public override string Name
		{
			get
			{
				return "Extends";
			}
		}
		
		public override Type AutoCreateShape(Shape from)
		{
			return typeof(UseCaseSymbol);
		}
		
		public override Type GetAnchorType()
		{
			return typeof(UseCaseAnchor);
		}

		public override bool ToXml(XmlElement element)
		{
			return base.ToXml (element);
		}
	}
}
