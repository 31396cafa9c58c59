/*
 * Connector endpoint attached to a symbol: it holds its connector, its symbol and the anchor at
 * the connector's other end, and adds itself to the symbol's anchor list when it is built. X and Y
 * mark the centre, while Left and Top sit 4 units up and to the left, so the anchor box is 8 by 8.
 */
using System;
using RenbeTra.ObjectModel.Helper;

namespace RenbeTra.ObjectModel.Base
{
	/// <summary>
	/// Summary description for AnchorShape.
	/// </summary>
	public abstract class AnchorShape : Shape
	{
		#region Constants
		public const int DEFAULT_ANCHOR_WIDTH = 4;
		public const int DEFAULT_ANCHOR_HEIGHT = 4;
		#endregion

		#region Internal data
		private ConnectorShape _Connector;
		private SymbolShape _Shape;
		private AnchorShape _Other;

		/// <summary>
		/// Position as a fraction of the symbol's size, written by SymbolShape.MoveAnchor and used
		/// to put the anchor back when it ends up outside the symbol on both axes.
		/// </summary>
		public double RelativeX;
		public double RelativeY;
		#endregion

		#region Properties
		public int Left
		{
			get{return  X-DEFAULT_ANCHOR_WIDTH;}
			set{X = value + DEFAULT_ANCHOR_WIDTH;}
		}

		public int Top
		{
			get{return  Y-DEFAULT_ANCHOR_HEIGHT;}
			set{Y = value + DEFAULT_ANCHOR_HEIGHT;}
		}

		public int Width = DEFAULT_ANCHOR_WIDTH*2;
		public int Height = DEFAULT_ANCHOR_HEIGHT*2;
		#endregion

		public AnchorShape(ConnectorShape con, SymbolShape shape, int X, int Y, object parent ) : base(parent)
		{
			this.X =X;
			this.Y = Y;

			Connector = con;
			Shape= shape;


			if (!Shape.Anchors.Contains(this))
				Shape.Anchors.Add(this);
		}

		#region Properties
		public ConnectorShape Connector
		{
			get { return _Connector; }
			set { _Connector = value; }
		}

		public SymbolShape Shape
		{
			get { return _Shape; }
			set { _Shape = value; }
		}

		public AnchorShape Other
		{
			get { return _Other; }
			set 
			{
				// The change notification lets listeners re-place this anchor against its new
				// partner.
				_Other = value;
				NotifyChange("Anchor changed");
			}
		}

		public override string Name
		{
			get { return "Anchor";}
		}
		#endregion

		public override bool ToXml(System.Xml.XmlElement element)
		{
			base.ToXml (element);		

			RenbeTra.ObjectModel.Helper.NodeHelper.AddTextElement(element.OwnerDocument, element, "shapeid", Shape.ID);
			// Only the symbol and partner IDs are written here; FromXml restores just the base
			// fields, and ConnectorShape.FromXml rebuilds the symbol link from shapeid and pairs
			// the two anchors itself.
			RenbeTra.ObjectModel.Helper.NodeHelper.AddTextElement(element.OwnerDocument, element, "otherid", Other.ID);

			return true;
		}

		public override bool FromXml(System.Xml.XmlElement element)
		{
			return base.FromXml (element);		
		}
	}
}
