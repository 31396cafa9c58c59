/*
 * Association whose start anchor is marked Aggregation after the base sets anchors. The cast
 * relies on the inherited GetAnchorType producing AssociationAnchor.
 */
using System;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.ClassDiagram
{
	/// <summary>
	/// Summary description for AggregationConnector.
	/// </summary>
	public class AggregationConnector : AssociationConnector{
	
		public AggregationConnector(object parent) : base(parent){}

		public override void SetAnchors(RenbeTra.ObjectModel.Base.AnchorShape start, RenbeTra.ObjectModel.Base.AnchorShape end)
		{
			base.SetAnchors (start, end);
			AssociationAnchor a = (AssociationAnchor) start;
			a.Type = ClassDiagramAnchorTypeEnum.Aggregation;

		}
	}
}
