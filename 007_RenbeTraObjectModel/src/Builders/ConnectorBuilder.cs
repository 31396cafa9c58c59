/*
 * Builds a connector between two symbols and adds it, then its start and end anchors, to the
 * model's shape list.
 */
using System;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.Builders
{
	/// <summary>
	/// Summary description for ConnectorBuilder.
	/// </summary>
	public class ConnectorBuilder
	{
		public static ConnectorShape Build(Model model, Type connectorType,SymbolShape from, SymbolShape to, int fromX, int fromY, int toX, int toY)
		{

			//Create Connector, Start Anchor and End Anchor
			ConnectorShape connector = (ConnectorShape)  model.ShapeList.New(connectorType);
			// The connector sits at the integer midpoint: from (10, 20) to (31, 40) gives (20,
			// 30).
			connector.X = (fromX + toX)/2;
			connector.Y= (fromY + toY)/2;

			AnchorShape startAnchor = AnchorBuilder.Build(connector, from, fromX, fromY, connector.Parent);
			AnchorShape endAnchor = AnchorBuilder.Build(connector, to, toX, toY, connector.Parent);
			// Anchors are paired and set on the connector before the symbols adjust their anchors
			// and before anything joins the list.
			startAnchor.Other = endAnchor;
			endAnchor.Other = startAnchor;
			connector.SetAnchors(startAnchor, endAnchor);

			//Adjust anchors
			to.AdjustAnchors();
			from.AdjustAnchors();

			model.ShapeList.Add(connector);
			model.ShapeList.Add(startAnchor);
			model.ShapeList.Add(endAnchor);

			return connector;
		}
	}
}
