using System;
using System.Xml;
using RenbeTra.ObjectModel.Configuration;
using RenbeTra.ObjectModel.Helper;
using RenbeTra.ObjectModel.Builders;

namespace RenbeTra.ObjectModel.Base
{
	/// <summary>
	/// Summary description for ConnectorShape.
	/// </summary>
	public abstract class ConnectorShape : Shape
	{
		#region Data
		/// <summary>
		/// The start anchor object.
		/// </summary>
		public AnchorShape StartAnchor;

		/// <summary>
		/// The end anchor object.
		/// </summary>
		public AnchorShape EndAnchor;

		#endregion

		#region Properties

		#endregion

		/// <summary>
		/// Initialize the connector object with the object that will contain it.
		/// </summary>
		/// <param name="parent"></param>
		protected ConnectorShape(object parent) : base(parent)
		{

		}

		#region Virtuals
		/// <summary>
		/// The type of the symbol to create when a connection is dropped with no target.
		/// </summary>
		public abstract Type AutoCreateShape(Shape from);

		/// <summary>
		/// Gets the type of the anchor.
		/// </summary>
		/// <returns></returns>
		public abstract System.Type GetAnchorType();


		/// <summary>
		/// Sets the anchors.
		/// </summary>
		/// <param name="start">The start.</param>
		/// <param name="end">The end.</param>
		public virtual void SetAnchors(AnchorShape start, AnchorShape end)
		{
			// Both anchors must not be null. Calling this again adds a second handler to each
			// anchor, so changes are reported twice.
			StartAnchor = start;
			EndAnchor = end;
			NotifyChange("Set Anchors");

			// Intercept change events from anchors.
			StartAnchor.OnChange += new ItemChangeHandler(Start_OnChange);
			EndAnchor.OnChange += new ItemChangeHandler(End_OnChange);
		}

		private void Start_OnChange(ItemBase item, string changeType)
		{
			NotifyChange(changeType);
		}

		private void End_OnChange(ItemBase item, string changeType)
		{
			NotifyChange(changeType);
		}


		#endregion

		/// <summary>
		/// Stores the connector shape to XML element by a root of element.
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		public override bool ToXml(System.Xml.XmlElement element)
		{
			// Anchors go after the base fields and must be saved start first, because FromXml
			// reads them back by position.
			base.ToXml (element);		

			// create the anchor elements
			XmlElement startAnchorElement = XmlUtil.CreateXmlElement(element.OwnerDocument, StartAnchor.GetType());
			StartAnchor.ToXml(startAnchorElement);

			XmlElement endAnchorElement = XmlUtil.CreateXmlElement(element.OwnerDocument, EndAnchor.GetType());
			EndAnchor.ToXml(endAnchorElement);

			// add anchor element to connector node

			element.AppendChild(startAnchorElement);
			element.AppendChild(endAnchorElement);

			return true;
		}

		/// <summary>
		/// Loads the connector shape from XML element.
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		public override bool FromXml(System.Xml.XmlElement element)
		{
			base.FromXml(element);		

			System.Type anchorType = GetAnchorType();
			string anchorXmlOut = ObjectXmlMap.GetNodeName(anchorType);

			XmlNodeList anchorNodeList = element.GetElementsByTagName(anchorXmlOut);
			// The first matching node is the start and the second the end; fewer than two throws.
			XmlElement startAnchorNode = (XmlElement) anchorNodeList[0];
			XmlElement endAnchorNode = (XmlElement) anchorNodeList[1];

			AnchorShape startAnchor = CreateAnchorFromNode(startAnchorNode);
			AnchorShape endAnchor = CreateAnchorFromNode(endAnchorNode);

			if (startAnchor == null || endAnchor == null)
				return false;

			// Other is linked before SetAnchors so that each anchor can be positioned against its
			// partner.
			startAnchor.Other = endAnchor;
			endAnchor.Other = startAnchor;

			this.SetAnchors(startAnchor, endAnchor);

			return true;
		}

		private AnchorShape CreateAnchorFromNode(XmlElement anchorNode)
		{
			XmlElement shapeIdNode = NodeHelper.GetNamedChildNode(anchorNode, "shapeid");
			// The symbols must already be loaded into the same ShapeList, because the lookup is by
			// the saved ID.
			Shape shape = base.BaseList.FindByID(shapeIdNode.InnerText);

			if (shape == null)
				return null;
			// Built at 0,0; FromXml then restores the saved position.
			AnchorShape anchor = AnchorBuilder.Build(this, (SymbolShape)shape, 0, 0, Parent);
			anchor.FromXml(anchorNode);
			return anchor;
		}
	}


}
