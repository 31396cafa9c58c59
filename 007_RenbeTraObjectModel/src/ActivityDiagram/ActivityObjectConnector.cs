/*
 * Connector named "Object Flow" that returns ObjectSymbol as both its next probable shape and the
 * shape to auto-create, and declares DependencyAnchor as its anchor type.
 */
using System;
using System.Xml;
using RenbeTra.ObjectModel.Base;

namespace RenbeTra.ObjectModel.ActivityDiagram
{
	/// <summary>
	/// Summary description for ActivityObjectConnector.
	/// </summary>
	public class ActivityObjectConnector : ConnectorShape
	{
		public ActivityObjectConnector(object parent) : base(parent)
		{


		}

		#region Overrides

		public override string Name
		{
			get { return "Object Flow"; }
		}
		public override Type NextProbableShape()
		{
			return typeof(ObjectSymbol);
		}


		public override Type AutoCreateShape(Shape from)
		{
			return typeof(ObjectSymbol);
		}

		public override bool ToXml(XmlElement element)
		{
			return base.ToXml (element);
		}

		/// <summary>
		/// ConnectorShape.FromXml looks for the two saved anchor elements under the node name
		/// mapped from this type.
		/// </summary>
		public override System.Type GetAnchorType()
		{
			return typeof (RenbeTra.ObjectModel.ClassDiagram.DependencyAnchor);
		}

		#endregion
	}
}
