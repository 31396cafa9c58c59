/*
 * Association anchor that also carries an anchor kind and an integer multiplicity, saved as
 * "multiplicity" and "type" text child elements after the base anchor's content.
 */
using System;
using System.Xml;
using RenbeTra.ObjectModel.Base;
using RenbeTra.ObjectModel.Helper;

namespace RenbeTra.ObjectModel.ClassDiagram
{
	/// <summary>
	/// Summary description for AssociationAnchor.
	/// </summary>
	public class AssociationAnchor : AnchorShape
	{

		public AssociationAnchor(ConnectorShape con, SymbolShape shape, int X , int Y, object parent) : base(con, shape, X, Y, parent)
		{}

		#region Properties

		private ClassDiagramAnchorTypeEnum _Type;
		public ClassDiagramAnchorTypeEnum Type
		{
			get { return  _Type ;}
			set { _Type   = value;}
		}

		/// <summary>
		/// Multiplicity of this anchor.
		/// </summary>
		private int _Multiplicity;
		/// <summary>
		/// Multiplicity of this anchor.
		/// </summary>
		public int Multiplicity
		{
			get { return _Multiplicity; }
			set { _Multiplicity = value; }
		}

		#endregion

		public override bool ToXml(XmlElement element)
		{
			base.ToXml(element);
			NodeHelper.AddTextElement(element.OwnerDocument, element, "multiplicity", XmlConvert.ToString(_Multiplicity));
			NodeHelper.AddTextElement(element.OwnerDocument, element, "type", _Type.ToString());
			return true;
		}

		/// <summary>
		/// Reading needs both child elements. The multiplicity must be an XML integer and the type
		/// a name of ClassDiagramAnchorTypeEnum, otherwise parsing throws before the base reads the
		/// element.
		/// </summary>
		public override bool FromXml(XmlElement element)
		{
			_Multiplicity = XmlConvert.ToInt32(NodeHelper.GetTextElement(element, "multiplicity").InnerText);
			_Type = (ClassDiagramAnchorTypeEnum)Enum.Parse(typeof(ClassDiagramAnchorTypeEnum), NodeHelper.GetTextElement(element, "type").InnerText);
			return base.FromXml(element);
		}
	}
}
